/*
 * Reads and writes dashboard slider image records through the [dbo].[AddUpdateGetAppSliderImage]
 * stored procedure. A lazily created shared instance exposes one method. It chooses a parameter
 * set from the request's Action, runs the procedure and reads back the @Rcode and @Rmessage output
 * values. It then maps each row of the first result table into an AppDashboardSliderImageBO inside
 * a ResponseAppDashboardSliderImageBO. Every procedure parameter is added on every path, with
 * DBNull.Value for the ones an action leaves unused, and any exception becomes a response with
 * code "0" instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using dal;
using System.Data;
using System.Data.SqlClient;
using BusinessLayer.SuperAdmin.BO;
using BusinessLayer.CommonClass;

namespace BusinessLayer.SuperAdmin.API
{
    public class AppSliderImage
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused afterwards, so all callers share
        /// this one object and its objAppSliderImageBOList property.
        /// </summary>
        private static AppSliderImage appSliderImage;
        public static AppSliderImage _getInstance
        {
            get
            {
                if(appSliderImage==null)
                {
                    appSliderImage = new AppSliderImage();
                }

                return appSliderImage;
            }
        }
        /// <summary>
        /// Replaced by each call that reaches the mapping step, so it holds only the list from the
        /// latest such call made through the shared instance.
        /// </summary>
        public List<AppDashboardSliderImageBO> objAppSliderImageBOList { set; get; }
        public ResponseAppDashboardSliderImageBO AddUpdateGetAppSliderImage(AppDashboardSliderImageBO objAppSliderImageBO)
        {
            ResponseAppDashboardSliderImageBO objResponse = new ResponseAppDashboardSliderImageBO();

            try
            {

                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state,
                // so this only works inside an ASP.NET request. Outside one, HttpContext.Current
                // is null and the resulting exception ends in the catch block.
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                // Name given to the first result table; the rows are still read by index 0 below.
                string[] strArrTables = { "Slider Image" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                oSpParameters.Add("@Action", DbType.String, objAppSliderImageBO.Action, ParameterDirection.Input);


                // This test is case-sensitive, while the inner test lowers the text first. So an
                // Action such as "Save" fails this test and the changestatus test, and is sent
                // with the final branch's parameters.
                if (objAppSliderImageBO.Action == "save" || objAppSliderImageBO.Action == "update")
                {

                    // Save sends a null @ImageId and update sends the caller's ImageId, so only
                    // update names an existing row.
                    if (objAppSliderImageBO.Action.ToLower() == "save")
                    {
                        oSpParameters.Add("@ImageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        
                        oSpParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@ImageId", DbType.String, objAppSliderImageBO.ImageId, ParameterDirection.Input);
                        oSpParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    oSpParameters.Add("@SlideImage", DbType.String, objAppSliderImageBO.SlideImage, ParameterDirection.Input);
                    oSpParameters.Add("@SlideImageUrl", DbType.String, objAppSliderImageBO.SlideImageUrl, ParameterDirection.Input);
                    oSpParameters.Add("@SchoolId", DbType.Int32, objAppSliderImageBO.SchoolId, ParameterDirection.Input);
                    oSpParameters.Add("@AppId", DbType.Int32, objAppSliderImageBO.AppId, ParameterDirection.Input);
                    // For save and update @IsActive is null; only changestatus passes the caller's
                    // IsActive value.
                    oSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.String, objAppSliderImageBO.CreatedBy, ParameterDirection.Input);


                }
                else if (objAppSliderImageBO.Action == "changestatus")
                {
                    // changestatus carries ImageId, SchoolId, AppId, the new IsActive value and
                    // CreatedBy, and nulls both image fields.
                    oSpParameters.Add("@SlideImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@SlideImageUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ImageId", DbType.Int32, objAppSliderImageBO.ImageId, ParameterDirection.Input);
                    oSpParameters.Add("@SchoolId", DbType.Int32, objAppSliderImageBO.SchoolId, ParameterDirection.Input);
                    oSpParameters.Add("@AppId", DbType.Int32, objAppSliderImageBO.AppId, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.Int32, objAppSliderImageBO.IsActive, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.String, objAppSliderImageBO.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);


                }
                else
                {
                    // Any other Action filters only by SchoolId and AppId and passes nulls for
                    // every other input.
                    oSpParameters.Add("@SlideImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@SlideImageUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ImageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@SchoolId", DbType.Int32, objAppSliderImageBO.SchoolId, ParameterDirection.Input);
                    oSpParameters.Add("@AppId", DbType.Int32, objAppSliderImageBO.AppId, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32,DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // These output values are read back after execution and copied into the response
                // on both the rows and no-rows paths.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetAppSliderImage]", dsResult, strArrTables, oSpParameters);
                string strResponseCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                List<AppDashboardSliderImageBO> objSliderImageList = new List<AppDashboardSliderImageBO>();
                objAppSliderImageBOList = objSliderImageList;

                if (dsResult != null)
                {
                    // With zero rows the procedure's code and message are still returned, but
                    // responseObject is not assigned.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in dsResult.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on DBNull, so a NULL in SchoolId, ImageId,
                            // AppId or IsActive sends the whole call to the catch block.
                            // Convert.ToString turns a NULL in the string columns into an empty
                            // string.
                            objSliderImageList.Add(new AppDashboardSliderImageBO
                            {
                                SchoolId = Convert.ToInt32(dr1["SchoolId"]),
                                ImageId= Convert.ToInt32(dr1["ImageId"]),
                                SlideImage=Convert.ToString(dr1["SlideImage"]),
                                AppId= Convert.ToInt32(dr1["AppId"]),
                                SlideImageUrl= Convert.ToString(dr1["SlideImageUrl"]),
                                AppName= Convert.ToString(dr1["AppName"]),
                                IsActive= Convert.ToInt32(dr1["IsActive"]),
                                CreatedBy= Convert.ToString(dr1["CreatedBy"]),
                                CreatedOn= Convert.ToString(dr1["CreatedOn"]),
                                UpdatedBy= Convert.ToString(dr1["UpdatedBy"]),
                                UpdatedOn= Convert.ToString(dr1["UpdatedOn"]),
                               
                            });


                            // These are set again on every row, always to the same list and
                            // values. For example, 3 rows give a 3-item list and RecordCount 3.
                            objResponse.responseObject = objSliderImageList;
                            objResponse.responseCode = strResponseCode;
                            objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                            objResponse.responseMessage = strResponseMessage;
                        }

                    }
                    else
                    {
                        objResponse.responseMessage = strResponseMessage;
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = strResponseCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing Tables[0], a failed cast or a database error all end here with code
                // "0", RecordCount 0 and the exception text, and no rows are returned.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
