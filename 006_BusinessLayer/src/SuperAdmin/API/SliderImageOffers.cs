/*
 * Maps one slider-offer request onto a single stored-procedure call and turns its result into a
 * response object. AddUpdateGetSliderImageOffers lower-cases Action and uses it to choose which
 * fields go in as values and which as DBNull. It always adds the @Rcode and @Rmessage output
 * parameters and runs the procedure through CommandExecutor, with the connection string read from
 * the application's "Setting" hashtable. It then maps the rows of the first returned table into
 * SliderImageOffersBO items. Callers reach the method through the instance from _getInstance,
 * whose only state is the result list of the last call; any exception in the call becomes a
 * response with code "0" and the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Apart from objSliderImageOffersBOList, nothing is kept between calls; each call builds its
    /// own parameters, data set and response.
    /// </summary>
    public class SliderImageOffers
    {

        //Create instant of class SliderImageOffers  
        static SliderImageOffers sliderImageOffers;

        /// <summary>
        /// The first read creates the instance, and later reads return that same object.
        /// </summary>
        public static SliderImageOffers _getInstance
        {
            get
            {
                // check if the instance if null then create a new instance.
                if (sliderImageOffers == null)
                {
                    sliderImageOffers = new SliderImageOffers();

                }
                return sliderImageOffers;
            }

        }

        /// <summary>
        /// Holds the rows from the most recent call. Because the instance is shared, a concurrent
        /// call can replace this list; each response carries its call's own list.
        /// </summary>
        public List<SliderImageOffersBO> objSliderImageOffersBOList { get; set; }


        public ResponseSliderImageOffersBO AddUpdateGetSliderImageOffers(SliderImageOffersBO objSliderImageOffersBO)
        {
            // The response is created before the try so that the catch fills in the same object
            // and it is always returned.
            ResponseSliderImageOffersBO objResponseSliderImageOffersBO = new ResponseSliderImageOffersBO();
            try
            {
                System.Collections.Hashtable htSetting = new System.Collections.Hashtable();
                // The connection string comes from the "Setting" hashtable in
                // HttpContext.Current.Application, so the call needs a live HTTP context; without
                // one, the cast chain throws and the method returns code "0".
                CommandExecutor dbexeObj = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet dataObj = new DataSet();
                // This names the table the first result set is loaded into; the mapping below
                // reads that table by index 0.
                string[] strTableNames = { "Slider Offer Image" };

                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objSliderImageOffersBO.Action, ParameterDirection.Input);
                // For save, @OfferImageId and @BranchId go as DBNull; every other offer field,
                // plus CreatedBy and the caller's IP from CommonMethods.GetIPAddress, is sent from
                // the request.
                if (objSliderImageOffersBO.Action.ToLower() == "save")
                {
                    spParameters.Add("@OfferImageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImageOffersBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, objSliderImageOffersBO.ImageAssignmentId, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.String, objSliderImageOffersBO.ImagePath, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.String, objSliderImageOffersBO.Link, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, objSliderImageOffersBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, objSliderImageOffersBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, objSliderImageOffersBO.OrderImage, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objSliderImageOffersBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objSliderImageOffersBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSliderImageOffersBO.Action.ToLower() == "get")
                {
                    // For get, only @SliderId carries a value; every other input, including the
                    // IP, is DBNull.
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImageOffersBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@OfferImageId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objSliderImageOffersBO.Action.ToLower() == "update")
                {
                    // Update keys on OfferImageId and sends SliderId, ImagePath, Link, OrderImage,
                    // CreatedBy and the IP; the dates, IsActive, ImageAssignmentId and BranchId go
                    // as DBNull.
                    spParameters.Add("@OfferImageId", DbType.Int32, objSliderImageOffersBO.OfferImageId, ParameterDirection.Input);
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImageOffersBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.String, objSliderImageOffersBO.ImagePath, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.String, objSliderImageOffersBO.Link, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, objSliderImageOffersBO.OrderImage, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objSliderImageOffersBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objSliderImageOffersBO.Action.ToLower() == "changestatus")
                {
                    // The status change keys on OfferImageId and SliderId and sends only IsActive,
                    // CreatedBy and the IP with values.
                    spParameters.Add("@OfferImageId", DbType.Int32, objSliderImageOffersBO.OfferImageId, ParameterDirection.Input);
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImageOffersBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImageAssignmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ImagePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Link", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@OrderImage", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objSliderImageOffersBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objSliderImageOffersBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                // The outputs are added after the branch-specific inputs for every action,
                // including one that matched no branch. @Rcode is declared Int16, so a returned 1
                // becomes the string "1" below.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills dataObj in place; the result sets are loaded into the
                // passed data set.
                dbexeObj.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[AddUpdateGetSliderImageOffer]", dataObj, strTableNames, spParameters);
                // The output values are read only after ExecuteDataSet, because they exist only
                // once the procedure has run.
                String strdRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                String strdRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // The property is set before any rows are read, so a result with no rows leaves it
                // as an empty list rather than the previous call's rows. An exception earlier in
                // the try leaves the property unchanged.
                List<SliderImageOffersBO> objSliderImageOffersBOList = new List<SliderImageOffersBO>();
                this.objSliderImageOffersBOList = objSliderImageOffersBOList;
                if (dataObj != null)
                {
                    // Tables[0] assumes the procedure returned at least one result set; if it
                    // returned none, this line throws and the catch returns code "0".
                    if (dataObj.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataObj.Tables[0].Rows)
                        {
                            // Each column is converted directly. A DBNull in an Int32 column makes
                            // Convert.ToInt32 throw, and a missing column makes the indexer throw;
                            // either aborts the whole mapping and returns code "0". A DBNull in a
                            // string column becomes an empty string.
                            objSliderImageOffersBOList.Add(new SliderImageOffersBO
                            {
                                OfferImageId = Convert.ToInt32(dr["OfferImageId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                ImageAssignmentId = Convert.ToInt32(dr["ImageAssignmentId"]),
                                SliderId = Convert.ToInt32(dr["SliderId"]),
                                SliderName=Convert.ToString(dr["SliderName"]),
                                OrderImage = Convert.ToInt32(dr["OrderImage"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                Link = Convert.ToString(dr["Link"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"])

                            });
                        }
                        objResponseSliderImageOffersBO.responseObject = objSliderImageOffersBOList;
                        objResponseSliderImageOffersBO.responseCode = strdRcode;
                        // For example, three rows give RecordCount 3 and a three-item
                        // responseObject.
                        objResponseSliderImageOffersBO.RecordCount = dataObj.Tables[0].Rows.Count;
                        objResponseSliderImageOffersBO.responseMessage = strdRmessage;
                    }
                    else
                    {
                        // When no rows come back, the code and the message are passed through.
                        objResponseSliderImageOffersBO.responseCode = strdRcode;
                        objResponseSliderImageOffersBO.responseMessage = strdRmessage;
                        // responseObject is not assigned on this path, so it keeps whatever the
                        // response type starts with.
                        objResponseSliderImageOffersBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from a missing setting to a bad column value, ends here with code
                // "0" and the exception text, and responseObject stays unassigned.
                objResponseSliderImageOffersBO.responseCode = "0";
                objResponseSliderImageOffersBO.RecordCount = 0;
                objResponseSliderImageOffersBO.responseMessage = ex.Message;
            }
            return objResponseSliderImageOffersBO;
        }
    }
}
