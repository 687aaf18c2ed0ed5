/*
 * Sends a custom frame insert, update or lookup to one stored procedure and maps its first result
 * table into a response of CustomFrameMasterBO rows. Action decides whether FrameId, the frame
 * images and the audit fields carry values or go as DBNull. The output code and message from the
 * procedure are returned with the rows, and a failure anywhere returns code "0" with the
 * exception's message. The class is reached through one lazily created shared instance.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Collections;
using dal;
using BusinessLayer.SuperAdmin.BO;
namespace BusinessLayer.SuperAdmin.API
{
   public class CustomFrameMaster
    {
        public List<CustomFrameMasterBO> objCustomFrameMasterBOList { get; set; }
        private static CustomFrameMaster customFrameMaster;
        /// <summary>
        /// The first read creates the instance and every later read returns that same object to all
        /// callers.
        /// </summary>
        public static CustomFrameMaster _getInstance
        {
            get
            {
                if (customFrameMaster == null)
                {
                    customFrameMaster = new CustomFrameMaster();
                }
                return customFrameMaster;
            }
        }
        /// <summary>
        /// Builds the parameters for the Action, runs the procedure, converts each row of the first
        /// table, and fills code, message, rows and count on the response.
        /// </summary>
        public BusinessLayer.SuperAdmin.BO.ResponseCustomFrameMasterBO AddUpdateGetCustomFrameMaster(CustomFrameMasterBO objCustomFrameMasterBO)
        {
            ResponseCustomFrameMasterBO loResponseCustomFrameMasterBO = new ResponseCustomFrameMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                // A missing request context or setting makes this line throw, and the catch
                // returns the exception message with code "0".
                var con = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(con, true);
                DataSet ds = new DataSet();
                string[] tableName = { "FrameMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objCustomFrameMasterBO.Action, ParameterDirection.Input);
                // Actions are compared in lowercase, so "Custom" and "custom" both match; "custom"
                // sends a null FrameId and "update" sends the object's FrameId, for example Action
                // "Update" with FrameId 12 sends 12.
                if (objCustomFrameMasterBO.Action.ToLower() == "custom" || objCustomFrameMasterBO.Action.ToLower() == "update")
                {
                    if(objCustomFrameMasterBO.Action.ToLower() == "custom")
                    {
                        sp.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@FrameId", DbType.Int32, objCustomFrameMasterBO.FrameId, ParameterDirection.Input);
                    }
                    // FrameImage is always DBNull; image data reaches the procedure only through
                    // FrameImages. IsActive is sent typed as a string.
                    sp.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FrameImages", DbType.String, objCustomFrameMasterBO.FrameImages, ParameterDirection.Input);
                    sp.Add("@CategoryId", DbType.Int32, objCustomFrameMasterBO.CategoryId, ParameterDirection.Input);
                    sp.Add("@ImageSpace", DbType.String, objCustomFrameMasterBO.ImageSpace, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.String, objCustomFrameMasterBO.IsActive, ParameterDirection.Input);
                    sp.Add("@UploadType", DbType.String, objCustomFrameMasterBO.UploadType, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, objCustomFrameMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UpdatedBy", DbType.String, objCustomFrameMasterBO.UpdatedBy, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // For any other action, the only inputs besides Action that carry values are
                    // UploadType, CategoryId and IsActive.
                    sp.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FrameImages", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ImageSpace", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UploadType", DbType.String, objCustomFrameMasterBO.UploadType, ParameterDirection.Input);
                    sp.Add("@CategoryId", DbType.Int32, objCustomFrameMasterBO.CategoryId, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.String, objCustomFrameMasterBO.IsActive, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // These three parameters are common to every action and come after the
                // branch-specific inputs.
                sp.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[AddUpdategetCustomCategoryFrame]", ds, tableName, sp);
                string rCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // The rows go only into this local list and the response;
                // objCustomFrameMasterBOList is not assigned by this method.
                List<CustomFrameMasterBO> loFrameList = new List<CustomFrameMasterBO>();
                if (ds != null)
                {
                    // When the procedure returns no table, Tables[0] throws and the catch takes
                    // over.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // IsActive stays a string here; CategoryName is read from the result
                            // set and is not among the inputs sent.
                            loFrameList.Add(new CustomFrameMasterBO()
                            {
                                FrameId = Convert.ToInt32(dr["FrameId"]),
                                FrameImage = Convert.ToString(dr["FrameImage"]),
                                ImageSpace = Convert.ToString(dr["ImageSpace"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UploadType = Convert.ToString(dr["UploadType"]),
                                
                            });
                        }
                        loResponseCustomFrameMasterBO.responseObject = loFrameList;
                        loResponseCustomFrameMasterBO.responseCode = rCode;
                        // RecordCount matches the number of rows and the number of objects in the
                        // list.
                        loResponseCustomFrameMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                        loResponseCustomFrameMasterBO.responseMessage = rMsg;
                    }
                    else
                    {
                        // An empty result keeps the procedure's code and message, so a write that
                        // returns no rows still reports its outcome.
                        loResponseCustomFrameMasterBO.responseCode = rCode;
                        loResponseCustomFrameMasterBO.responseMessage = rMsg;
                        loResponseCustomFrameMasterBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch passes the exception's own message back, so callers see the underlying
                // error text.
                loResponseCustomFrameMasterBO.responseCode = "0";
                loResponseCustomFrameMasterBO.RecordCount = 0;
                loResponseCustomFrameMasterBO.responseMessage = ex.Message;
            }
            return loResponseCustomFrameMasterBO;
        }
    }
}
