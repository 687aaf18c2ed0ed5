/*
 * Runs one stored procedure that saves, updates, deletes or lists custom card design images, and
 * turns its first result table into a typed response. The caller's Action picks which parameters
 * carry values from the request object; the rest go as DBNull. The procedure's output code and
 * message travel back in the response with the rows. One shared instance serves every caller, so
 * objCustomCardImageBOList holds whichever list the last call built. Any exception, from reading
 * settings to converting a column, is caught and becomes response code "0" with a fixed message.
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
   public class CustomCardImage
    {
        public List<CustomCardImageBO> objCustomCardImageBOList { get; set; }
        private static CustomCardImage customCardImage;
        /// <summary>
        /// Created on first read and returned on every later read, so all callers share one object
        /// and its list property.
        /// </summary>
        public static CustomCardImage _getInstance
        {
            get
            {
                if (customCardImage == null)
                {
                    customCardImage = new CustomCardImage();
                }
                return customCardImage;
            }
        }
        /// <summary>
        /// Builds the parameter set for the Action, executes the procedure into ds, maps each row
        /// of the first table to a CustomCardImageBO, and copies the output code, message and row
        /// count into the response.
        /// </summary>
        public BusinessLayer.SuperAdmin.BO.ResponseCustomCardImageBO AddUpdateGetCustomCardImage(CustomCardImageBO objCustomCardImageBO)
        {
            ResponseCustomCardImageBO loResponseCustomCardImageBO = new ResponseCustomCardImageBO();
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from a Hashtable stored in application state under
                // "Setting"; outside a web request HttpContext.Current is null, and the resulting
                // exception lands in the catch below.
                var con = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(con, true);
                DataSet ds = new DataSet();
                string[] tableName = { "CustomCardImage" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // Action is sent as given, while the branches compare its lowercase form, so
                // "Save" selects the save branch but reaches the procedure as "Save". A null
                // Action makes ToLower throw, and the catch returns code "0".
                sp.Add("@Action", DbType.String, objCustomCardImageBO.Action, ParameterDirection.Input);
                if (objCustomCardImageBO.Action.ToLower() == "save"  || objCustomCardImageBO.Action.ToLower() == "update")
                {
                    // Save sends a null DesignId and update sends the object's value; for example
                    // Action "UPDATE" with DesignId 7 sends 7.
                    if (objCustomCardImageBO.Action.ToLower() == "save")
                    {
                        sp.Add("@DesignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@DesignId", DbType.Int32, objCustomCardImageBO.DesignId, ParameterDirection.Input);
                    }
                    sp.Add("@SchoolId", DbType.Int32, objCustomCardImageBO.SchoolId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objCustomCardImageBO.BranchId, ParameterDirection.Input);
                    sp.Add("@CustomCardId ", DbType.Int32, objCustomCardImageBO.CustomCardId, ParameterDirection.Input);
                    // DesignImage, IsActive and CreatedOn are DBNull in every branch; image data
                    // goes only through DesignImages and BackgroundDesignImage.
                    sp.Add("@DesignImage", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@DesignImages", DbType.String, objCustomCardImageBO.DesignImages, ParameterDirection.Input);
                    sp.Add("@BackgroundDesignImage", DbType.String, objCustomCardImageBO.BackgroundDesignImage, ParameterDirection.Input);
                    sp.Add("@CardDesignLanguge", DbType.String, objCustomCardImageBO.CardDesignLanguge, ParameterDirection.Input);
                    sp.Add("@FormIndex", DbType.String, objCustomCardImageBO.FormIndex, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, objCustomCardImageBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UpdatedBy", DbType.String, objCustomCardImageBO.UpdatedBy, ParameterDirection.Input);
                    sp.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objCustomCardImageBO.Action.ToLower() == "delete")
                {
                    // Delete sends the DesignId, SchoolId, BranchId and CustomCardId from the
                    // object and DBNull for the rest; no @UpdatedBy or @UpdatedOn parameters are
                    // added on this path.
                    sp.Add("@DesignId", DbType.Int32, objCustomCardImageBO.DesignId, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, objCustomCardImageBO.SchoolId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objCustomCardImageBO.BranchId, ParameterDirection.Input);
                    sp.Add("@FormIndex", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BackgroundDesignImage", DbType.String, DBNull.Value, ParameterDirection.Input);

                    sp.Add("@CustomCardId ", DbType.Int32, objCustomCardImageBO.CustomCardId, ParameterDirection.Input);
                    sp.Add("@DesignImage", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@DesignImages", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CardDesignLanguge", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Every other action, such as "get", lands here: only SchoolId, BranchId and
                    // CustomCardId carry values, and DesignId is null.
                    sp.Add("@DesignId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, objCustomCardImageBO.SchoolId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objCustomCardImageBO.BranchId, ParameterDirection.Input);
                    sp.Add("@FormIndex", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CustomCardId ", DbType.Int32, objCustomCardImageBO.CustomCardId, ParameterDirection.Input);
                    sp.Add("@DesignImage", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@DesignImages", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BackgroundDesignImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CardDesignLanguge", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The client IP and both output parameters are added after whichever branch ran,
                // so every action sends them.
                sp.Add("@ipAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Greeting].[SaveUpdateGetCustomCardImage]", ds, tableName, sp);
                // The outputs are read only after execution; Convert.ToString turns a null or
                // DBNull value into an empty string.
                string rCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<CustomCardImageBO> loCustomCardImageBOList = new List<CustomCardImageBO>();
                // The property gets the list before it is filled, so once the loop finishes it
                // holds the same rows; each call replaces the previous call's list on the shared
                // instance.
                objCustomCardImageBOList = loCustomCardImageBOList;
                if (ds != null)
                {
                    // If the procedure returns no table, Tables[0] throws and the catch returns
                    // code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull in an integer column makes Convert.ToInt32 throw, which
                            // drops the whole result into the catch; string columns that are
                            // DBNull become "".
                            loCustomCardImageBOList.Add(new CustomCardImageBO()
                            {
                                DesignId = Convert.ToInt32(dr["DesignId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CustomCardId = Convert.ToInt32(dr["CustomCardId"]),
                                DesignImage = Convert.ToString(dr["DesignImage"]),
                                CustomCardImage = Convert.ToString(dr["CustomCardImage"]),
                                CustomCardName = Convert.ToString(dr["CustomCardName"]),
                                BackgroundDesignImage = Convert.ToString(dr["BackgroundDesignImage"]),
                                CardDesignLanguge = Convert.ToString(dr["CardDesignLanguge"]),
                                FormIndex = Convert.ToString(dr["FormIndex"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                            });
                        }
                        // The code and message from the procedure are passed on with the rows.
                        loResponseCustomCardImageBO.responseObject = loCustomCardImageBOList;
                        loResponseCustomCardImageBO.responseCode = rCode;
                        // RecordCount equals the number of rows, which is also the count of mapped
                        // objects.
                        loResponseCustomCardImageBO.RecordCount = ds.Tables[0].Rows.Count;
                        loResponseCustomCardImageBO.responseMessage = rMsg;
                    }
                    else
                    {
                        // With zero rows the procedure's code and message are still passed on, so
                        // a save or delete that returns no rows reports its outcome to the caller.
                        loResponseCustomCardImageBO.responseCode = rCode;
                        loResponseCustomCardImageBO.responseMessage = rMsg;
                        loResponseCustomCardImageBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is not passed on; the caller gets "0", zero records and a
                // fixed message, with responseObject never assigned.
                loResponseCustomCardImageBO.responseCode = "0";
                loResponseCustomCardImageBO.RecordCount = 0;
                loResponseCustomCardImageBO.responseMessage = "Message Not Available";
            }
            return loResponseCustomCardImageBO;
        }

    }
}
