/*
 * Saves, reads, updates and deactivates slider image assignments through one stored procedure,
 * choosing the parameters by an exact-case Action. AddUpdateGetSliderImagesMaster adds an input
 * set for "Save", "Get", "GetWithDate", "Update" or "Deactive", always appends the @Rcode and
 * @Rmessage outputs, and runs the procedure with the connection string from the application's
 * "Setting" hashtable. It then maps the first returned table into SliderImagesMasterBO items. The
 * response carries the procedure's code and message with the mapped list and its count, or code
 * "0" with the exception text when anything in the call throws. The instance from _getInstance
 * holds only the latest list.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class SliderImagesMaster
    {
        //Create instant of class SliderImagesMaster  

        static SliderImagesMaster sliderImagesMaster;

        /// <summary>
        /// Lazy, unlocked shared instance; each call builds its own result list.
        /// </summary>
        public static SliderImagesMaster _getInstance
        {
            get
            {
                // check if the instance if null then create a new instance.
                if (sliderImagesMaster == null)
                {
                    sliderImagesMaster = new SliderImagesMaster();

                }
                return sliderImagesMaster;
            }

        }



        /// <summary>
        /// This list is overwritten just before the mapping on each call; an exception before that
        /// point leaves the previous call's list in place.
        /// </summary>
        public List<SliderImagesMasterBO> objSliderImagesMasterBOList { get; set; }

        public ResponseSliderImagesMasterBO AddUpdateGetSliderImagesMaster(SliderImagesMasterBO objSliderImagesMasterBO)
        {
            ResponseSliderImagesMasterBO objResponseSliderImageBO = new ResponseSliderImagesMasterBO();
            try
            {
                System.Collections.Hashtable htSetting = new System.Collections.Hashtable();
                CommandExecutor dbexeObj = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet dataObj = new DataSet();
                string[] strTableNames = { "Slider Image" };

                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objSliderImagesMasterBO.Action, ParameterDirection.Input);

                // The comparison is case-sensitive, unlike the ToLower checks in the offers and
                // clicks methods.
                if (objSliderImagesMasterBO.Action == "Save")
                {
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImagesMasterBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.String, objSliderImagesMasterBO.ImagePath, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.String, objSliderImagesMasterBO.Link, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, objSliderImagesMasterBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, objSliderImagesMasterBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, objSliderImagesMasterBO.OrderImage, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objSliderImagesMasterBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.String, objSliderImagesMasterBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                   
                }
                else if (objSliderImagesMasterBO.Action == "Get")
                {
                    // Get filters by SliderId and BranchId; every other input is DBNull.
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImagesMasterBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objSliderImagesMasterBO.BranchId, ParameterDirection.Input);
                }
                else if (objSliderImagesMasterBO.Action == "GetWithDate")
                {
                    // GetWithDate sends the same values as Get, plus FromDate and ToDate as
                    // strings.
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImagesMasterBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, objSliderImagesMasterBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, objSliderImagesMasterBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objSliderImagesMasterBO.BranchId, ParameterDirection.Input);
                }
                else if (objSliderImagesMasterBO.Action == "Update")
                {
                    // Update sends SliderId, the image fields and the dates, keyed by
                    // ImageAssignmentId. IsActive, CreatedBy and BranchId go as DBNull; only Save
                    // and Deactive send IsActive with a value.
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImagesMasterBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.String, objSliderImagesMasterBO.ImagePath, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.String, objSliderImagesMasterBO.Link, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, objSliderImagesMasterBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, objSliderImagesMasterBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, objSliderImagesMasterBO.OrderImage, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, objSliderImagesMasterBO.ImageAssignmentId, ParameterDirection.Input);
                }
                else if (objSliderImagesMasterBO.Action == "Deactive")
                {
                    // Deactive sends only IsActive and ImageAssignmentId with values; every other
                    // input is DBNull.
                    spParameters.Add("@SliderId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objSliderImagesMasterBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, objSliderImagesMasterBO.ImageAssignmentId, ParameterDirection.Input);
                }
                           

                // These are appended after whichever branch ran, and also when no branch matched.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
               
                // The row mapping below expects BranchId and the other columns in the first result
                // set for every action. Write actions that return no rows fall into the empty
                // branch, which passes on the code and the message.
                dbexeObj.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[getAddUpdateSliderImage]", dataObj, strTableNames, spParameters);
                // Convert.ToString turns the Int16 output 1 into "1". The code is passed into the
                // response as a string and is not checked in this method.
                String strdRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                String strdRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<SliderImagesMasterBO> objSliderImagesMasterBOList = new List<SliderImagesMasterBO>();
                // The property and responseObject refer to the same list object, so a change to
                // its items through one shows through the other until the next call replaces the
                // property.
                this.objSliderImagesMasterBOList = objSliderImagesMasterBOList;
                if (dataObj != null)
                {
                    if (dataObj.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataObj.Tables[0].Rows)
                        {
                            // A missing column makes the indexer throw, and a DBNull in an Int32
                            // column makes Convert.ToInt32 throw. Either one aborts the mapping
                            // and returns code "0", so one bad row loses the whole result.
                            objSliderImagesMasterBOList.Add(new SliderImagesMasterBO
                            {
                                BranchId=Convert.ToInt32(dr["BranchId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                ImageAssignmentId = Convert.ToInt32(dr["ImageAssignmentId"]),
                                SliderId = Convert.ToInt32(dr["SliderId"]),                           
                                OrderImage = Convert.ToInt32(dr["OrderImage"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                Link = Convert.ToString(dr["Link"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"])

                            });
                        }
                        objResponseSliderImageBO.responseObject = objSliderImagesMasterBOList;
                        objResponseSliderImageBO.responseCode = strdRcode;
                       // For example, two rows give RecordCount 2 and a two-item list.
                       objResponseSliderImageBO.RecordCount = dataObj.Tables[0].Rows.Count;
                        objResponseSliderImageBO.responseMessage = strdRmessage;
                    }
                    else {
                        objResponseSliderImageBO.responseCode = strdRcode;
                        objResponseSliderImageBO.responseMessage = strdRmessage;
                        objResponseSliderImageBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, responseObject stays unassigned and only the code, the zero count
                // and the exception message are set.
                objResponseSliderImageBO.responseCode = "0";
                objResponseSliderImageBO.RecordCount = 0;
                objResponseSliderImageBO.responseMessage = ex.Message;
            }
            return objResponseSliderImageBO;
        }

     
    }
}
