/*
 * Saves, updates, deletes or lists advertisements through one stored procedure, filling its
 * parameters according to the requested action. "save" and "update" send the advertisement's
 * image, web URL, status and user fields, "delete" sends an id list, and any other action sends
 * only the app access id. Rows from the first result set become AdvertisementMasterBO objects.
 * They are returned in a ResponseAdvertisementMasterBO with the procedure's output code and
 * message. A non-empty result is also stored on the shared instance from _getInstance, so later
 * readers of objAdvertisementMasterBOList see the most recent such list.
 */
namespace BusinessLayer.SuperAdmin.API
{
    #region Using  
    using BusinessLayer.CommonClass;
    using BusinessLayer.SuperAdmin.BO;
    using dal;
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Collections.Generic;
    #endregion

    #region "Class Description"
    /// <summary>
    /// This class is used to define methods for AdvertisementMasterBO
    /// </summary>
    #endregion
    public class AdvertisementMaster
    {
        #region Singleton Instance
        /// <summary>
        /// Create the Singleton Instance
        /// </summary>
        private static AdvertisementMaster advertisementMaster;

        /// <summary>
        /// Lazily creates the instance on first access and returns the same object from then on.
        /// </summary>
        public static AdvertisementMaster _getInstance
        {
            get
            {
                if (advertisementMaster == null)
                {
                    advertisementMaster = new AdvertisementMaster();
                }
                return advertisementMaster;
            }
        }
        #endregion
        #region Utility Methods 

        public List<BusinessLayer.SuperAdmin.BO.AdvertisementMasterBO> objAdvertisementMasterBOList { get; set; }
        public List<BusinessLayer.SuperAdmin.BO.AdvertisementMasterBO> objAdvertisementMasterImagesList { get; set; }


        public ResponseAdvertisementMasterBO AddUpdateGetAdvertisementMaster(AdvertisementMasterBO objAdvertisementMasterBO)
        {
            #region Response
            ResponseAdvertisementMasterBO objResponse = new ResponseAdvertisementMasterBO();
            #endregion
            try
            {

                Hashtable hstOutput = new Hashtable();
                // The connection string comes from application state through HttpContext.Current.
                // Without a current HTTP request this throws, and the catch returns code "0".
                CommandExecutor cmdOutput = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutput = new DataSet();
                string[] strTableNames = { "AdvertisementMaster" };


                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);
                objSPParam.Add("@Action", DbType.String, objAdvertisementMasterBO.Action, ParameterDirection.Input);

                // Actions are matched in lower case, so "Update" and "update" are the same. A null
                // Action throws at ToLower and ends in the catch.
                if (objAdvertisementMasterBO.Action.ToLower() == "save" || objAdvertisementMasterBO.Action.ToLower() == "update")
                {
                    if (objAdvertisementMasterBO.Action.ToLower() == "save")
                    {
                        // A save sends a NULL AdvId. An update sends the caller's AdvId to
                        // identify the row.
                        objSPParam.Add("@AdvId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSPParam.Add("@AdvId", DbType.Int32, objAdvertisementMasterBO.AdvId, ParameterDirection.Input);
                    }

                    objSPParam.Add("@AppAccessId", DbType.String, objAdvertisementMasterBO.AppAccessId, ParameterDirection.Input);
                    objSPParam.Add("@AdvImage", DbType.String, objAdvertisementMasterBO.AdvImage, ParameterDirection.Input);
                    objSPParam.Add("@AdvWebUrl", DbType.String, objAdvertisementMasterBO.AdvWebUrl, ParameterDirection.Input);
                    objSPParam.Add("@CreatedBy", DbType.Int32, objAdvertisementMasterBO.CreatedBy, ParameterDirection.Input);
                    objSPParam.Add("@IsActive", DbType.String, objAdvertisementMasterBO.IsActive, ParameterDirection.Input);
                    // Every branch sends UpdatedOn as NULL. This branch is the only one that sends
                    // a value for UpdatedBy.
                    objSPParam.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@UpdatedBy", DbType.String, objAdvertisementMasterBO.UpdatedBy, ParameterDirection.Input);
                }
                else if (objAdvertisementMasterBO.Action.ToLower() == "delete")
                {
                    // Delete leaves AdvId NULL and carries the ids to remove in the IdList string,
                    // along with AppAccessId.
                    objSPParam.Add("@AdvId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AppAccessId", DbType.String, objAdvertisementMasterBO.AppAccessId, ParameterDirection.Input);
                    // @IdList is added only in this branch. Save, update and list calls do not
                    // send it.
                    objSPParam.Add("@IdList", DbType.String, objAdvertisementMasterBO.IdList, ParameterDirection.Input);
                    objSPParam.Add("@AdvImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AdvWebUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                else
                {


                    // For any other action, only AppAccessId carries a value.
                    objSPParam.Add("@AdvId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AppAccessId", DbType.String, objAdvertisementMasterBO.AppAccessId, ParameterDirection.Input);
                    objSPParam.Add("@AdvImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AdvWebUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);


                }
                // Added after every branch, so each call ends with the IP address and the two
                // output parameters.
                objSPParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Fills dsOutput, naming the first table "AdvertisementMaster", and sets @Rcode
                // and @Rmessage.
                cmdOutput.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateAdvertisementMaster]", dsOutput, strTableNames, objSPParam);

                string responseCode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));




                // The list is built per call and only published to the shared instance once filled.
                List<AdvertisementMasterBO> advertisementList = new List<AdvertisementMasterBO>();
                if (dsOutput != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch
                    // reports code "0".
                    if (dsOutput.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutput.Tables[0].Rows)
                        {
                            // IsActive is read back as an int although it is sent as a string
                            // parameter. AdvId, IsActive and CreatedBy throw on DBNull, which
                            // fails the whole call.
                            advertisementList.Add(new AdvertisementMasterBO
                            {
                                AdvId = Convert.ToInt32(dr["AdvId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                AdvImage = Convert.ToString(dr["AdvImage"]),
                                AdvWebUrl = Convert.ToString(dr["AdvWebUrl"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),


                            });
                        }
                        // The list is stored only when it has rows. An empty result or a failure
                        // leaves the property holding the list from the last call that returned
                        // rows.
                        objAdvertisementMasterBOList = advertisementList;
                        objResponse.responseObject = advertisementList;
                        objResponse.responseCode = responseCode; objResponse.RecordCount = dsOutput.Tables[0].Rows.Count; objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, only the message and a zero count are set. responseObject
                        // and responseCode keep the new response object's starting values.
                        objResponse.responseMessage = responseMessage; objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Overwrites code, count and message on the response that the try block was
                // filling. The shared list property is not touched.
                objResponse.responseCode = "0"; objResponse.RecordCount = 0; objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion
    }
}
