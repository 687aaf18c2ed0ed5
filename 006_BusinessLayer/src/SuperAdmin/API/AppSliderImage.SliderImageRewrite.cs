/*
 * Runs the AddUpdateGetAppSliderImage stored procedure for one slider-image request and puts the
 * outcome in a response object. The request's Action decides which of its fields are sent as
 * parameters. Every call also sends the client IP and reads back an output code and message. Rows
 * of the first result table become slider-image objects, which are returned with their count. The
 * class offers a lazily created shared instance through _getInstance, and exceptions come back as
 * a response with code "0".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using dal;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;

namespace BusinessLayer.SuperAdmin.API
{
    public class AppSliderImage
    {
        private static AppSliderImage appSliderImage;
        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards, so every
        /// caller that uses it shares the list property below.
        /// </summary>
        public static AppSliderImage _getInstance
        {
            get
            {
                if (appSliderImage == null)
                {
                    appSliderImage = new AppSliderImage();
                }
                return appSliderImage;
            }
        }
        /// <summary>
        /// Instance state on the shared object; it holds the list built by the most recent call.
        /// </summary>
        public List<AppDashboardSliderImageBO> objAppSliderImageBOList { get; set; }
        /// <summary>
        /// A null request, or any failure inside the try, returns a response with code "0" instead
        /// of an exception.
        /// </summary>
        public ResponseAppDashboardSliderImageBO AddUpdateGetAppSliderImage(AppDashboardSliderImageBO objAppSliderImageBO)
        {
            ResponseAppDashboardSliderImageBO objSuperAdminStatus = new ResponseAppDashboardSliderImageBO();
            try
            {
                // The connection string comes from the "Setting" hashtable in application state;
                // if that entry is missing, the exception ends in the catch below.
                CommandExecutor cmdExecInst = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // Only the first returned table, named by this array, is read below.
                string[] tableName = new string[] { "Slider Image" };
                SpParameters objSpParametersselctAll = new SpParameters(RdbmsType.SqlServer);
                objSpParametersselctAll.Add("@Action", DbType.String, objAppSliderImageBO.Action, ParameterDirection.Input);
                // Action is compared case-sensitively, so "Save" falls through to the last branch.
                if (objAppSliderImageBO.Action == "save" || objAppSliderImageBO.Action == "update")
                {
                    // Here Action is exactly "save" or "update": save sends a null ImageId, and
                    // update sends the request's ImageId.
                    if (objAppSliderImageBO.Action.ToLower() == "save")
                    {
                        objSpParametersselctAll.Add("@ImageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        objSpParametersselctAll.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else {
                        objSpParametersselctAll.Add("@ImageId", DbType.String, objAppSliderImageBO.ImageId, ParameterDirection.Input);
                        objSpParametersselctAll.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objSpParametersselctAll.Add("@SlideImage", DbType.String, objAppSliderImageBO.SlideImage, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@SlideImageUrl", DbType.String, objAppSliderImageBO.SlideImageUrl, ParameterDirection.Input);                    
                    objSpParametersselctAll.Add("@SchoolId", DbType.Int32, objAppSliderImageBO.SchoolId, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@AppId", DbType.Int32, objAppSliderImageBO.AppId, ParameterDirection.Input);
                    // IsActive goes as null here; only changestatus passes the request's value.
                    objSpParametersselctAll.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@CreatedBy", DbType.String, objAppSliderImageBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAppSliderImageBO.Action == "changestatus")
                {
                    objSpParametersselctAll.Add("@SlideImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@SlideImageUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@ImageId", DbType.Int32, objAppSliderImageBO.ImageId, ParameterDirection.Input);                   
                    objSpParametersselctAll.Add("@SchoolId", DbType.Int32, objAppSliderImageBO.SchoolId, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@AppId", DbType.Int32, objAppSliderImageBO.AppId, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@IsActive", DbType.Int32, objAppSliderImageBO.IsActive, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@CreatedBy", DbType.String, objAppSliderImageBO.CreatedBy, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action, null included, sends values only for SchoolId and AppId.
                    // All three branches add the same eight parameter names, so only the values
                    // change with the Action.
                    objSpParametersselctAll.Add("@SlideImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@SlideImageUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@ImageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);                  
                    objSpParametersselctAll.Add("@SchoolId", DbType.Int32, objAppSliderImageBO.SchoolId, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@AppId", DbType.Int32, objAppSliderImageBO.AppId, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParametersselctAll.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // @Rcode and @Rmessage are outputs and can only be read after ExecuteDataSet has
                // run.
                objSpParametersselctAll.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);               
                objSpParametersselctAll.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParametersselctAll.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecInst.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetAppSliderImage]", ds, tableName, objSpParametersselctAll);
                String responseCode = Convert.ToString(objSpParametersselctAll.GetOutputParamValue("@Rcode"));
                String responseMessages = Convert.ToString(objSpParametersselctAll.GetOutputParamValue("@Rmessage"));
                List<AppDashboardSliderImageBO> sliderImageList = new List<AppDashboardSliderImageBO>();
                // The property is set to the list before any rows are added, so it ends up holding
                // the same rows. If an exception occurs before this line, it keeps the previous
                // call's list.
                objAppSliderImageBOList = sliderImageList;

                if (ds != null)
                {
                    // If no result set came back, Tables[0] throws and the catch reports code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull in SchoolId, ImageId, AppId or IsActive makes
                            // Convert.ToInt32 throw, which sends control to the catch. A DBNull in
                            // a string column becomes an empty string.
                            sliderImageList.Add(new AppDashboardSliderImageBO()
                            {
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                ImageId = Convert.ToInt32(dr["ImageId"]),
                                SlideImage = Convert.ToString(dr["SlideImage"]),
                                AppId = Convert.ToInt32(dr["AppId"]),
                                SlideImageUrl = Convert.ToString(dr["SlideImageUrl"]),
                                AppName = Convert.ToString(dr["AppName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"])
                            });
                        }
                        objSuperAdminStatus.responseObject = sliderImageList;
                        objSuperAdminStatus.responseCode = responseCode;
                        // For example, three rows give a three-item responseObject and RecordCount
                        // 3.
                        objSuperAdminStatus.RecordCount = ds.Tables[0].Rows.Count;
                        objSuperAdminStatus.responseMessage = responseMessages;
                    }
                    else
                    {
                        // With no rows, responseObject stays null rather than an empty list.
                        objSuperAdminStatus.responseMessage = responseMessages;
                        objSuperAdminStatus.RecordCount = 0;
                        objSuperAdminStatus.responseCode = responseCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // responseObject is not set here, and the message is the exception's text.
                objSuperAdminStatus.responseCode = "0";
                objSuperAdminStatus.RecordCount = 0;
                objSuperAdminStatus.responseMessage = ex.Message;
            }
            return objSuperAdminStatus;
        }
    }
}
