/*
 * Records or looks up advertisement clicks through one stored procedure, choosing which parameters
 * carry values from the requested action. A "save" or "update" action sends the click's details,
 * with the click id left null on save. Any other action sends only the app access and branch
 * values. The procedure's first result set is mapped into AdvClickBO objects and returned with the
 * output code and message in a ResponseAdvClickBO. The single instance comes from _getInstance,
 * and failures are reported through the response rather than thrown.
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
    /// This class is used to define methods for AdvClickBO
    /// </summary>
    #endregion
    public class AdvClick
    {
        #region Singleton Instance
        /// <summary>
        /// Create the Singleton Instance
        /// </summary>
        private static AdvClick advClick;

        /// <summary>
        /// Lazily creates the instance on first access and returns the same object afterwards.
        /// </summary>
        public static AdvClick _getInstance
        {
            get
            {
                if (advClick == null)
                {
                    advClick = new AdvClick();
                }
                return advClick;
            }
        }
        #endregion
        #region Utility Methods 

        public List<BusinessLayer.SuperAdmin.BO.AdvClickBO> objAdvClickBOList { get; set; }
        public List<BusinessLayer.SuperAdmin.BO.AdvClickBO> objAdvClickImagesList { get; set; }


        public ResponseAdvClickBO AddUpdateGetAdvClick(AdvClickBO objAdvClickBO)
        {
            #region Response
            ResponseAdvClickBO objResponse = new ResponseAdvClickBO();
            #endregion
            try
            {

                Hashtable hstOutput = new Hashtable();
                // The connection string is read from application state through
                // HttpContext.Current, so this needs a live HTTP request. Without one the lookup
                // throws and the catch returns code "0".
                CommandExecutor cmdOutput = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutput = new DataSet();
                // Names the first result table "AdvClick" inside dsOutput. The mapping below still
                // reads it by index 0.
                string[] strTableNames = { "AdvClick" };


                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);
                objSPParam.Add("@Action", DbType.String, objAdvClickBO.Action, ParameterDirection.Input);

                // The action is compared in lower case, so "Save" and "UPDATE" both take this
                // branch. A null Action throws at ToLower, and the catch reports it with code "0".
                if (objAdvClickBO.Action.ToLower() == "save" || objAdvClickBO.Action.ToLower() == "update")
                {
                    if (objAdvClickBO.Action.ToLower() == "save")
                    {
                        // On save, the click id is sent as DBNull, so the procedure receives SQL
                        // NULL rather than 0.
                        objSPParam.Add("@ClickId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSPParam.Add("@ClickId", DbType.Int32, objAdvClickBO.ClickId, ParameterDirection.Input);
                    }

                    objSPParam.Add("@ClickTime", DbType.String, objAdvClickBO.ClickTime, ParameterDirection.Input);
                    objSPParam.Add("@AppAccessId", DbType.String, objAdvClickBO.AppAccessId, ParameterDirection.Input);
                    objSPParam.Add("@BranchId", DbType.String, objAdvClickBO.BranchId, ParameterDirection.Input);
                    objSPParam.Add("@AdvId", DbType.Int32, objAdvClickBO.AdvId, ParameterDirection.Input);
                    objSPParam.Add("@IsActive", DbType.String, objAdvClickBO.IsActive, ParameterDirection.Input);
                    objSPParam.Add("@CreatedBy", DbType.Int32, objAdvClickBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {


                    // This branch adds the same seven parameter names as the save/update branch,
                    // so the procedure gets the same signature either way. Here only AppAccessId
                    // and BranchId carry values.
                    objSPParam.Add("@ClickId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@ClickTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AdvId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AppAccessId", DbType.String, objAdvClickBO.AppAccessId, ParameterDirection.Input);
                    objSPParam.Add("@BranchId", DbType.String, objAdvClickBO.BranchId, ParameterDirection.Input);
                    objSPParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);



                }
                // These parameters are added after either branch, so every action sends the
                // caller's IP address and the two output parameters.
                objSPParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Fills dsOutput from the procedure's result sets and sets the output parameters
                // read just below.
                cmdOutput.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetAdvClick]", dsOutput, strTableNames, objSPParam);

                string responseCode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));




                // The result list is local to this call, so concurrent requests each build
                // their own list; the response keeps its own reference to it.
                List<AdvClickBO> objAdvClickBOList = new List<AdvClickBO>();
                if (dsOutput != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch turns
                    // that into code "0".
                    if (dsOutput.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutput.Tables[0].Rows)
                        {
                            // ClickId, IsActive and CreatedBy go through Convert.ToInt32, which
                            // throws on a DBNull cell, so one such row fails the whole call. The
                            // text columns turn DBNull into an empty string instead.
                            objAdvClickBOList.Add(new AdvClickBO
                            {
                                ClickId = Convert.ToInt32(dr["ClickId"]),
                                AdvId = Convert.ToString(dr["AdvId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                BranchId = Convert.ToString(dr["BranchId"]),
                                AdvImage = Convert.ToString(dr["AdvImage"]),
                                ClickTime = Convert.ToString(dr["ClickTime"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),


                            });
                        }
                        objResponse.responseObject = objAdvClickBOList;
                        // RecordCount equals the number of rows mapped; a result of 3 rows gives 3
                        // AdvClickBO objects and RecordCount 3.
                        objResponse.responseCode = responseCode; objResponse.RecordCount = dsOutput.Tables[0].Rows.Count; objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, responseObject and responseCode are left untouched, so
                        // they keep whatever the new ResponseAdvClickBO started with. Only the
                        // message and a zero count are set.
                        objResponse.responseMessage = responseMessage; objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The response object is reused here, so any field set before the failure stays,
                // while code, count and message are overwritten.
                objResponse.responseCode = "0"; objResponse.RecordCount = 0; objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion
    }
}
