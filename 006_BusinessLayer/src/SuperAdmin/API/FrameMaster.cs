/*
 * Runs one stored procedure that saves, updates, deletes, removes or lists frames for a category.
 * The lower-cased Action string decides which input parameters carry the caller's values and which
 * are sent as DBNull. The connection string is read from the "Setting" hashtable in the current
 * HTTP application state, so calls need a live web request. Rows of the first result table become
 * FrameMasterBO items, which go into the returned response and into the objFrameMasterBOList
 * property of the shared instance. Exceptions inside the call are not rethrown; they come back as
 * a response with code "0" and the exception message.
 */
using System;
using System.Collections.Generic;
using dal;
using System.Data;
using System.Collections;
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class FrameMaster
    {
        /// <summary>
        /// Backing field for the lazily created instance, which is reused for the lifetime of the
        /// process once created.
        /// </summary>
        private static FrameMaster frameMaster;
        public static FrameMaster _getInstance
        {
            get
            {
                if (frameMaster == null)
                {
                    frameMaster = new FrameMaster();
                }
                return frameMaster;
            }
        }


        /// <summary>
        /// Each call to AddUpdateGetFrameMaster replaces this with a new list before any rows are
        /// read. On the shared instance it therefore reflects only the latest call, and it stays
        /// empty when no rows come back.
        /// </summary>
        public List<FrameMasterBO> objFrameMasterBOList { get; set; }
        /// <summary>
        /// Actions are matched case-insensitively through ToLower. Any action other than save,
        /// update, savewebframe, getcustomframe or delete falls into the last branch.
        /// responseObject is set only when the first result table has rows.
        /// </summary>
        public ResponseFrameMasterBO AddUpdateGetFrameMaster(FrameMasterBO objFrameMasterBO)
        {
            ResponseFrameMasterBO objResponse = new ResponseFrameMasterBO();
            try
            {
                // A missing application entry or a missing connection string throws here, and the
                // catch below turns that into a code "0" response.
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                // Names the first filled table; the code below still reads it by index, as
                // Tables[0].
                string[] table = new string[] { "FrameMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objFrameMasterBO.Action, ParameterDirection.Input);
                // Every branch adds the same eleven named parameters, only in a different order
                // and with unused ones set to DBNull. A parameter added to the procedure call must
                // therefore be added to all four branches.
                if (objFrameMasterBO.Action.ToLower() == "save" || objFrameMasterBO.Action.ToLower() == "update" || objFrameMasterBO.Action.ToLower()=="savewebframe")
                {
                    // save and savewebframe send a null FrameId, while update passes the caller's
                    // FrameId.
                    if (objFrameMasterBO.Action.ToLower() == "save" || objFrameMasterBO.Action.ToLower() == "savewebframe")
                    {
                        spParameters.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@FrameId", DbType.Int32, objFrameMasterBO.FrameId, ParameterDirection.Input);
                    }
                    spParameters.Add("@FrameIds", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // For writes the image list travels in FrameImages, and the single FrameImage
                    // parameter stays null.
                    spParameters.Add("@FrameImages", DbType.String, objFrameMasterBO.FrameImages, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objFrameMasterBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@ImageSpace", DbType.String, objFrameMasterBO.ImageSpace, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.String, objFrameMasterBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, objFrameMasterBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UpdatedBy", DbType.String, objFrameMasterBO.UpdatedBy, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFrameMasterBO.Action.ToLower() == "getcustomframe")
                {
                    // getcustomframe filters only by CategoryId and CreatedBy.
                    spParameters.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameIds", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImages", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objFrameMasterBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@ImageSpace", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, objFrameMasterBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFrameMasterBO.Action.ToLower() == "delete")
                {
                    spParameters.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // delete passes the FrameIds string with the category, and FrameId stays null.
                    spParameters.Add("@FrameIds", DbType.String, objFrameMasterBO.FrameIds, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImages", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objFrameMasterBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@ImageSpace", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // remove sends a single FrameId. Any other action, for example "Get" lowered
                    // to "get", arrives here with FrameId null and only CategoryId set.
                    if (objFrameMasterBO.Action.ToLower() == "remove")
                    {
                        spParameters.Add("@FrameId", DbType.Int32, objFrameMasterBO.FrameId, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    spParameters.Add("@FrameIds", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImages", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImageSpace", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objFrameMasterBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Added for every action, after the branch-specific parameters.
                spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The two output parameters are only readable after ExecuteDataSet has run.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdategetCategoryFrame]", dataSet, table, spParameters);
                // Convert.ToString turns a null or DBNull output value into an empty string rather
                // than throwing.
                string returnCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Assigned to the property before filling, so the property and the response share
                // the same list object.
                List<FrameMasterBO> frameList = new List<FrameMasterBO>();
                objFrameMasterBOList = frameList;
                // If the procedure fills no table, Tables[0] throws, and the response carries code
                // "0" instead of the procedure's Rcode.
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Columns are read by name, so a missing column throws. A DBNull in
                            // FrameId or CategoryId makes Convert.ToInt32 throw, which sends the
                            // whole call to the catch. DBNull in the string columns becomes an
                            // empty string.
                            frameList.Add(new FrameMasterBO
                            {
                                FrameId = Convert.ToInt32(dr["FrameId"]),
                                FrameImage = Convert.ToString(dr["FrameImage"]),
                                ImageSpace = Convert.ToString(dr["ImageSpace"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])
                            });
                        }
                        objResponse.responseObject = frameList;
                        objResponse.responseCode = returnCode;
                        // Equals frameList.Count, because each row adds exactly one item.
                        objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResponse.responseMessage = returnMessage;
                    }
                    else
                    {
                        // Typical when the procedure only reports a status. responseObject is not
                        // assigned on this path.
                        objResponse.responseCode = returnCode;
                        objResponse.responseMessage = returnMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {

                // Output parameters are not read here, so any message from the procedure is
                // replaced by the exception text.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
