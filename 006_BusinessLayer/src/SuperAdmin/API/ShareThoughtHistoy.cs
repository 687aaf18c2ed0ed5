/*
 * Saves, updates and lists thought-sharing history through the
 * [dbo].[AddUpdateGetShareThoughtHistory] stored procedure, and maps its first result table into
 * ShareThoughtHistoyBO objects. Callers reach the lazily created instance via _getInstance and
 * pass a BO whose Action picks which inputs carry values. AddUpdateGetShareThoughtHistoy runs the
 * procedure, takes the code and message from @Rcode and @Rmessage, and returns the rows in a
 * ResponseShareThoughtHistoyBO. The same list is also stored on objShareThoughtHistoyBOList of the
 * shared instance, and each call replaces it. Errors come back as code "0" with the exception's
 * message.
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
    public class ShareThoughtHistoy
    {
        private static ShareThoughtHistoy shareThoughtHistoy;
        /// <summary>
        /// Builds the instance on the first read and returns it afterwards, so its list properties
        /// are shared by all callers.
        /// </summary>
        public static ShareThoughtHistoy _getInstance
        {
            get
            {
                if (shareThoughtHistoy == null)
                {
                    shareThoughtHistoy = new ShareThoughtHistoy();
                }
                return shareThoughtHistoy;
            }
        }


        #region Objects
        /// <summary>
        /// Set to each call's new list before the rows are mapped, so it is empty after a call that
        /// returns no rows.
        /// </summary>
        public List<ShareThoughtHistoyBO> objShareThoughtHistoyBOList { get; set; }

        public List<ShareThoughtHistoyBO> objShareThoughtHistoyImagesList { get; set; }
        #endregion


        #region ShareThoughtHistoy
        /// <summary>
        /// Example: "update" with one row returned gives RecordCount 1, one BO, and the procedure's
        /// code and message. A null Action throws at ToLower and ends in the catch.
        /// </summary>
        public ResponseShareThoughtHistoyBO AddUpdateGetShareThoughtHistoy(ShareThoughtHistoyBO objShareThoughtHistoyBO)
        {
            ResponseShareThoughtHistoyBO objResponseShareThoughtHistoyBO = new ResponseShareThoughtHistoyBO();

            try
            {
                Hashtable htParam = new Hashtable();

                // The connection string is taken from the "Setting" Hashtable in application
                // state; a missing context or entry throws into the catch.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] sTables =
                {
                    "ShareThoughtHistoy"
                 };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objShareThoughtHistoyBO.Action, ParameterDirection.Input);
                // Lower-casing lets "Save" or "UPDATE" match. Both actions send the thought,
                // frame, profile, active flag, creator and app access values.
                if (objShareThoughtHistoyBO.Action.ToLower() == "save" || objShareThoughtHistoyBO.Action.ToLower() == "update")
                {
                    if (objShareThoughtHistoyBO.Action.ToLower() == "save")
                    {
                        // Only "update" sends the caller's ShareId; "save" sends null, so any
                        // ShareId on the BO is ignored.
                        objSpParameter.Add("@ShareId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameter.Add("@ShareId", DbType.Int32, objShareThoughtHistoyBO.ShareId, ParameterDirection.Input);
                    }
                    objSpParameter.Add("@ThoughtId", DbType.String, objShareThoughtHistoyBO.ThoughtId, ParameterDirection.Input);
                    objSpParameter.Add("@Id", DbType.String, objShareThoughtHistoyBO.Id, ParameterDirection.Input);
                    objSpParameter.Add("@ProfileId", DbType.String, objShareThoughtHistoyBO.ProfileId, ParameterDirection.Input);
                    // IsActive is sent as a string here, while rows read it back with
                    // Convert.ToInt32.
                    objSpParameter.Add("@IsActive", DbType.String, objShareThoughtHistoyBO.IsActive, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, objShareThoughtHistoyBO.CreatedBy, ParameterDirection.Input);
                    objSpParameter.Add("@AppAccessId", DbType.String, objShareThoughtHistoyBO.AppAccessId, ParameterDirection.Input);
                }
                else
                {   
                    // For any other action, @AppAccessId is the only input with a value.
                    objSpParameter.Add("@AppAccessId", DbType.String, objShareThoughtHistoyBO.AppAccessId, ParameterDirection.Input);
                    objSpParameter.Add("@ThoughtId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ShareId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ProfileId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input); 
                }
                // Added after the branch, so the client IP is sent for every action.
                objSpParameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetShareThoughtHistory]", ds, sTables, objSpParameter);

                // Output values become text, and a null gives an empty string.
                string sCode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                List<ShareThoughtHistoyBO> objShareThoughtHistoyBOList = new List<ShareThoughtHistoyBO>();
                // Assigned before filling, so the shared instance sees the rows added below.
                this.objShareThoughtHistoyBOList = objShareThoughtHistoyBOList;
                if (ds != null)
                {
                    // Tables[0] throws if the procedure returned no result set, and the catch then
                    // builds the reply.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns are read by name, so a missing column throws
                            // ArgumentException. A database null in ShareId, IsActive or CreatedBy
                            // throws InvalidCastException and fails the whole call. Text columns
                            // give an empty string for null, and PhotoPath is read from the column
                            // named Photo.
                            objShareThoughtHistoyBOList.Add(new ShareThoughtHistoyBO
                            {
                                ThoughtId = Convert.ToString(dr["ThoughtId"]),
                                ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                ShareId = Convert.ToInt32(dr["ShareId"]),
                                ShareTime = Convert.ToString(dr["ShareTime"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                Id = Convert.ToString(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                ProfileId = Convert.ToString(dr["ProfileId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),

                            });

                        }

                        objResponseShareThoughtHistoyBO.responseObject = objShareThoughtHistoyBOList;
                        objResponseShareThoughtHistoyBO.responseCode = sCode;
                        objResponseShareThoughtHistoyBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseShareThoughtHistoyBO.responseMessage = sMessage;
                    }
                    else
                    {
                        // With no rows, the code and the message are returned.
                        objResponseShareThoughtHistoyBO.responseCode = sCode;
                        objResponseShareThoughtHistoyBO.responseMessage = sMessage;
                        objResponseShareThoughtHistoyBO.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // The reply carries code "0" and the exception text, not the procedure's code and
                // message.
                objResponseShareThoughtHistoyBO.responseCode = "0";
                objResponseShareThoughtHistoyBO.RecordCount = 0;
                objResponseShareThoughtHistoyBO.responseMessage = ex.Message;
            }

            return objResponseShareThoughtHistoyBO;
        }
        #endregion




    }



}
