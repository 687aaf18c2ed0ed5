/*
 * Manages advertisement assignments through two stored-procedure calls that share one lazily
 * created instance from _getInstance. AddUpdateGetAdvertisementAssign saves or updates an
 * assignment, with the target schools passed in SchoolIds. For any other action it lists
 * assignments for a single SchoolId, and it maps the returned rows into AdvertisementAssignBO
 * objects. AddUpdateSchoolAssign asks a company-master procedure for companies with an IsAssigned
 * flag for a given advertisement. It returns them wrapped in one AdvertisementAssignBO. Both
 * methods copy the @Rcode and @Rmessage outputs into the response, and they turn any exception
 * into a code "0" response carrying the exception message.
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
    /// This class is used to define methods for AdvertisementAssignBO
    /// </summary>
    #endregion
    public class AdvertisementAssign
    {
        #region Singleton Instance
        /// <summary>
        /// Create the Singleton Instance
        /// </summary>
        private static AdvertisementAssign advertisementAssign;

        /// <summary>
        /// Lazily creates the instance on first access and returns that same object on every later
        /// call.
        /// </summary>
        public static AdvertisementAssign _getInstance
        {
            get
            {
                if (advertisementAssign == null)
                {
                    advertisementAssign = new AdvertisementAssign();
                }
                return advertisementAssign;
            }
        }
        #endregion
        #region Utility Methods 

        public List<BusinessLayer.SuperAdmin.BO.AdvertisementAssignBO> objAdvertisementAssignBOList { get; set; }
        public List<BusinessLayer.SuperAdmin.BO.AdvertisementAssignBO> objAdvertisementAssignImagesList { get; set; }


        public ResponseAdvertisementAssignBO AddUpdateGetAdvertisementAssign(AdvertisementAssignBO objAdvertisementAssignBO)
        {
            #region Response
            ResponseAdvertisementAssignBO objResponse = new ResponseAdvertisementAssignBO();
            #endregion
            try
            {

                Hashtable hstOutput = new Hashtable();
                // Needs a live HTTP request, because the connection string is looked up through
                // HttpContext.Current's application state. Otherwise the catch reports the failure
                // with code "0".
                CommandExecutor cmdOutput = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutput = new DataSet();
                string[] strTableNames = { "AdvertisementAssign" };


                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);
                objSPParam.Add("@Action", DbType.String, objAdvertisementAssignBO.Action, ParameterDirection.Input);

                // The action is matched in lower case, so "SAVE" and "save" behave alike. A null
                // Action throws here and is reported through the catch.
                if (objAdvertisementAssignBO.Action.ToLower() == "save" || objAdvertisementAssignBO.Action.ToLower() == "update")
                {
                    if (objAdvertisementAssignBO.Action.ToLower() == "save")
                    {
                        // A save sends a NULL assignment id. An update sends the caller's
                        // AdvAssignId.
                        objSPParam.Add("@AdvAssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSPParam.Add("@AdvAssignId", DbType.Int32, objAdvertisementAssignBO.AdvAssignId, ParameterDirection.Input);
                    }

                    // On save and update, the single SchoolId is NULL and the schools travel in
                    // SchoolIds, a string passed through unchanged.
                    objSPParam.Add("@SchoolId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@SchoolIds", DbType.String, objAdvertisementAssignBO.SchoolIds, ParameterDirection.Input);
                    objSPParam.Add("@AdvId", DbType.String, objAdvertisementAssignBO.AdvId, ParameterDirection.Input);
                    objSPParam.Add("@BranchId", DbType.String, objAdvertisementAssignBO.BranchId, ParameterDirection.Input);
                    objSPParam.Add("@AppAccessId", DbType.String, objAdvertisementAssignBO.AppAccessId, ParameterDirection.Input);
                    objSPParam.Add("@IsActive", DbType.String, objAdvertisementAssignBO.IsActive, ParameterDirection.Input);
                    objSPParam.Add("@CreatedBy", DbType.Int32, objAdvertisementAssignBO.CreatedBy, ParameterDirection.Input);
                }

                else
                {


                    // Only SchoolId carries a value here. Unlike the save/update branch, no
                    // @BranchId parameter is added.
                    objSPParam.Add("@AdvAssignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AdvId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AppAccessId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@SchoolId", DbType.String, objAdvertisementAssignBO.SchoolId, ParameterDirection.Input);
                    objSPParam.Add("@SchoolIds", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);


                }
                // These parameters are added after either branch, so each call ends with the IP
                // address and the two output parameters.
                objSPParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Fills dsOutput, naming its first table "AdvertisementAssign", and sets the
                // output code and message.
                cmdOutput.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateAdvertisementAssignMaster]", dsOutput, strTableNames, objSPParam);

                string responseCode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));




                // The list is built in a local variable per call, so parallel requests do not
                // share it.
                List<AdvertisementAssignBO> objAdvertisementAssignBOList = new List<AdvertisementAssignBO>();
                if (dsOutput != null)
                {
                    // Reading Tables[0] throws if the procedure returned no result set, and the
                    // catch then reports code "0".
                    if (dsOutput.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutput.Tables[0].Rows)
                        {
                            // IsActive is kept as a string here. AdvAssignId and CreatedBy are
                            // converted to int, and a DBNull in either column throws and fails the
                            // whole call.
                            objAdvertisementAssignBOList.Add(new AdvertisementAssignBO
                            {
                                AdvAssignId = Convert.ToInt32(dr["AdvAssignId"]),
                                SchoolId = Convert.ToString(dr["SchoolId"]),
                                AdvId = Convert.ToString(dr["AdvId"]),
                                BranchId = Convert.ToString(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                CompanyName = Convert.ToString(dr["CompanyName"]),
                                AdvImage = Convert.ToString(dr["AdvImage"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                AdvWebUrl = Convert.ToString(dr["AdvWebUrl"]),


                            });
                        }
                        objResponse.responseObject = objAdvertisementAssignBOList;
                        // RecordCount matches the rows mapped; for example, 5 assignment rows give
                        // a five-item responseObject and RecordCount 5.
                        objResponse.responseCode = responseCode; objResponse.RecordCount = dsOutput.Tables[0].Rows.Count; objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        // An empty result sets only the message and a zero count. responseObject
                        // and responseCode keep the values the new response object started with.
                        objResponse.responseMessage = responseMessage; objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Overwrites code, count and message on the same response object that the try
                // block was filling.
                objResponse.responseCode = "0"; objResponse.RecordCount = 0; objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        public List<BusinessLayer.SuperAdmin.BO.SchoolMasterList> objSchoolMasterList { get; set; }

        /// <summary>
        /// Unlike the other methods, this one returns a wrapper around a school list rather than
        /// one object per row.
        /// </summary>
        public ResponseAdvertisementAssignBO AddUpdateSchoolAssign(AdvertisementAssignBO objAdvertisementAssignBO)
        {
            #region Response
            ResponseAdvertisementAssignBO objResponse = new ResponseAdvertisementAssignBO();
            #endregion
            try
            {

                Hashtable hstOutput = new Hashtable();
                CommandExecutor cmdOutput = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutput = new DataSet();
                // Names the first result table in dsOutput. The rows are still read by index 0
                // below.
                string[] strTableNames = { "CompanyMaster " };


                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);
                objSPParam.Add("@Action", DbType.String, objAdvertisementAssignBO.Action, ParameterDirection.Input);

                // Only "getassigned" (any letter case) adds the company-master parameters. Any
                // other action sends just @Action plus the IP address and output parameters added
                // below.
                if (objAdvertisementAssignBO.Action.ToLower() == "getassigned")
                {
                    // Every company-master field is sent as NULL, and only AdvId carries a value.
                    // The advertisement id is what selects the rows.
                    objSPParam.Add("@CompanyMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@CompanyCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@CompanyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@MobileNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AdminImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@CompanyLogo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@SchoolImg", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@Description", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@Location", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@PermanentAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@loginStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@Password", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@UserName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParam.Add("@AdvId", DbType.String, objAdvertisementAssignBO.AdvId, ParameterDirection.Input);
                    objSPParam.Add("@AppAccessDisplayName", DbType.String, DBNull.Value, ParameterDirection.Input);

                }


                objSPParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Runs the company-master procedure and fills dsOutput and the output parameters.
                cmdOutput.ExecuteDataSet(CommandType.StoredProcedure, "[SuperAdmin].[AddUpdateGetCompanyMaster_TestingPurpose]", dsOutput, strTableNames, objSPParam);

                string responseCode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));

                List<AdvertisementAssignBO> objAdvertisementAssignBOList = new List<AdvertisementAssignBO>();
                // This local list has the same name as the objSchoolMasterList property and hides
                // it, so the property is not set by this method.
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                if (dsOutput != null)
                {
                    // Each row becomes a SchoolMasterList with its company id, name, creation
                    // fields and IsAssigned flag. A DBNull in any of the int columns throws and
                    // fails the call.
                    if (dsOutput.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutput.Tables[0].Rows)
                        {
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                CompanyMasterId = Convert.ToInt32(dr["CompanyMasterId"]),
                                CompanyName = Convert.ToString(dr["CompanyName"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IsAssigned = Convert.ToInt32(dr["IsAssigned"]),
                                
                            });
                        }
                    }
                    else {
                        // These values are set again just below, so the empty case ends with the
                        // same message and a count of 0.
                        objResponse.responseMessage = responseMessage; objResponse.RecordCount = 0;
                    }
                    // Runs for both empty and non-empty results. responseObject always holds
                    // exactly one AdvertisementAssignBO, whose schoolMasterList may be empty. For
                    // example, 3 company rows give one wrapper holding 3 entries.
                    objAdvertisementAssignBOList.Add(new AdvertisementAssignBO { schoolMasterList = objSchoolMasterList});
                    objResponse.responseObject = objAdvertisementAssignBOList;
                    // RecordCount counts the company rows, not the one wrapper object.
                    objResponse.responseCode = responseCode; objResponse.RecordCount = dsOutput.Tables[0].Rows.Count; objResponse.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null Action or a missing result set, ends here with
                // code "0" and the exception message.
                objResponse.responseCode = "0"; objResponse.RecordCount = 0; objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion
    }
}
