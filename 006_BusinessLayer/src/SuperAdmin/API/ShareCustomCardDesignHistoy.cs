/*
 * Records and lists share history for custom card designs through the
 * [Greeting].[GreetingCustomCardDesignShareHistory] stored procedure, and turns its first result
 * table into a response object. Callers get the lazily created instance from _getInstance, fill a
 * ShareCustomCardDesignHistoyBO whose Action decides which inputs carry values, and call
 * AddUpdateGetShareCustomCardDesignHistoy. That method builds the parameters, runs the procedure,
 * reads the @Rcode and @Rmessage outputs and maps each row to a BO. It also stores the mapped list
 * on objShareCustomCardDesignHistoyBOList, which each call on the shared instance replaces. Any
 * exception ends in a reply with code "0" instead of being thrown.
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
    public class ShareCustomCardDesignHistoy
    {
        private static ShareCustomCardDesignHistoy shareCustomCardDesignHistoy;
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards, so the
        /// list properties below are shared by every caller of _getInstance.
        /// </summary>
        public static ShareCustomCardDesignHistoy _getInstance
        {
            get
            {
                if (shareCustomCardDesignHistoy == null)
                {
                    shareCustomCardDesignHistoy = new ShareCustomCardDesignHistoy();
                }
                return shareCustomCardDesignHistoy;
            }
        }


        #region Objects
        /// <summary>
        /// Holds the list built by the latest call. It is assigned before the rows are read, so it
        /// is empty when no rows come back, and it keeps the previous call's list if an exception
        /// happens before the assignment.
        /// </summary>
        public List<ShareCustomCardDesignHistoyBO> objShareCustomCardDesignHistoyBOList { get; set; }

        public List<ShareCustomCardDesignHistoyBO> objShareCustomCardDesignHistoyImagesList { get; set; }
        #endregion


        #region ShareCustomCardDesignHistoy
        /// <summary>
        /// Example: three returned rows give RecordCount 3 and three BOs in responseObject, along
        /// with the procedure's code and message. A null Action throws at ToLower, and the catch
        /// then builds the reply.
        /// </summary>
        public ResponseShareCustomCardDesignHistoyBO AddUpdateGetShareCustomCardDesignHistoy(ShareCustomCardDesignHistoyBO objShareCustomCardDesignHistoyBO)
        {
            ResponseShareCustomCardDesignHistoyBO objResponseShareCustomCardDesignHistoyBO = new ResponseShareCustomCardDesignHistoyBO();

            try
            {
                Hashtable htParam = new Hashtable();

                // The connection string is read from a Hashtable kept in application state under
                // "Setting". If there is no current HTTP context or no such entry, the exception
                // is caught below.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] sTables =
                 {
                    "ShareCustomCardDesignHistoy"
                };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer) ;
                objSpParameter.Add("@Action", DbType.String, objShareCustomCardDesignHistoyBO.Action, ParameterDirection.Input);
                // Action is lower-cased before the compare, so "Share" and "UPDATE" also take this
                // branch.
                if (objShareCustomCardDesignHistoyBO.Action.ToLower() == "share" || objShareCustomCardDesignHistoyBO.Action.ToLower() == "update")
                {
                    if (objShareCustomCardDesignHistoyBO.Action.ToLower() == "share")
                    {
                        // Only "update" sends the caller's DesignShareId. "share" sends null, so
                        // any id on the BO is ignored for that action.
                        objSpParameter.Add("@DesignShareId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameter.Add("@DesignShareId", DbType.Int32, objShareCustomCardDesignHistoyBO.DesignShareId, ParameterDirection.Input);
                    }
                    objSpParameter.Add("@CustomCardId", DbType.Int32, objShareCustomCardDesignHistoyBO.CustomCardId, ParameterDirection.Input);
                    objSpParameter.Add("@DesignId", DbType.Int32, objShareCustomCardDesignHistoyBO.DesignId, ParameterDirection.Input);
                    objSpParameter.Add("@MergedImage", DbType.String, objShareCustomCardDesignHistoyBO.MergedImage, ParameterDirection.Input);
                    // @Sharetime, @IsActive and @CreatedOn are null in both branches, so the BO's
                    // values for them never reach the procedure.
                    objSpParameter.Add("@Sharetime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ProfileId", DbType.Int32, objShareCustomCardDesignHistoyBO.ProfileId, ParameterDirection.Input);
                    objSpParameter.Add("@ImageType", DbType.String, objShareCustomCardDesignHistoyBO.ImageType, ParameterDirection.Input);
                    objSpParameter.Add("@AppAccessId", DbType.Int32, objShareCustomCardDesignHistoyBO.AppAccessId, ParameterDirection.Input);
                    objSpParameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.String, objShareCustomCardDesignHistoyBO.CreatedBy, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any action other than "share" or "update" sends null for every input except
                    // @AppAccessId.
                    objSpParameter.Add("@DesignShareId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CustomCardId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@DesignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@MergedImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@Sharetime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ImageType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@AppAccessId", DbType.Int32, objShareCustomCardDesignHistoyBO.AppAccessId, ParameterDirection.Input);
                    objSpParameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // This is added after the branch, so the client IP goes with every action.
                objSpParameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Result sets are loaded into ds under the names in sTables; only the first table
                // is read below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[GreetingCustomCardDesignShareHistory]", ds, sTables, objSpParameter);
                
                // Convert.ToString turns the outputs into text, so a code of 1 becomes "1" and a
                // null value gives an empty string.
                string sCode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                List<ShareCustomCardDesignHistoyBO> objShareCustomCardDesignHistoyBOList = new List<ShareCustomCardDesignHistoyBO>();
                // The property is set before the list is filled, so the shared instance exposes
                // the rows added below.
                this.objShareCustomCardDesignHistoyBOList = objShareCustomCardDesignHistoyBOList;
                if (ds != null)
                {
                    // If the procedure returned no result set, Tables[0] throws and the catch
                    // builds the reply.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each column is read by name. A missing column throws
                            // ArgumentException, and a database null in an integer column such as
                            // ProfileId or IsActive throws InvalidCastException; either one sends
                            // the whole call to the catch. A null in a text column becomes an
                            // empty string. PhotoPath is read from the column named Photo.
                            objShareCustomCardDesignHistoyBOList.Add(new ShareCustomCardDesignHistoyBO
                            {
                                DesignImage = Convert.ToString(dr["DesignImage"]),
                                ProfileId = Convert.ToInt32(dr["ProfileId"]),
                                DesignShareId = Convert.ToInt32(dr["DesignShareId"]),
                                CustomCardId = Convert.ToInt32(dr["CustomCardId"]),
                                DesignId = Convert.ToInt32(dr["DesignId"]),
                                MergedImage = Convert.ToString(dr["MergedImage"]),
                                Sharetime = Convert.ToString(dr["Sharetime"]),
                                ImageType = Convert.ToString(dr["ImageType"]),
                                CardDesignLanguge = Convert.ToString(dr["CardDesignLanguge"]),
                                FormIndex = Convert.ToString(dr["FormIndex"]),
                                AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                            });
                            
                        }

                        objResponseShareCustomCardDesignHistoyBO.responseObject = objShareCustomCardDesignHistoyBOList;
                        objResponseShareCustomCardDesignHistoyBO.responseCode = sCode;
                        objResponseShareCustomCardDesignHistoyBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseShareCustomCardDesignHistoyBO.responseMessage = sMessage;
                    }
                    else
                    {
                        // With no rows, only this fixed message and a zero count are set.
                        // responseCode and responseObject keep their defaults, and the procedure's
                        // own message is not passed on.
                        objResponseShareCustomCardDesignHistoyBO.responseMessage = "Message Not Available";
                        objResponseShareCustomCardDesignHistoyBO.RecordCount = 0;
                    }
                }

            }
            catch (Exception)
            {
                // The exception is discarded, so the reply carries the same fixed text as the
                // empty case but with code "0".
                objResponseShareCustomCardDesignHistoyBO.responseCode = "0";
                objResponseShareCustomCardDesignHistoyBO.RecordCount = 0;
                objResponseShareCustomCardDesignHistoyBO.responseMessage = "Message Not Available";
            }

            return objResponseShareCustomCardDesignHistoyBO;
        }
        #endregion




    }



}
