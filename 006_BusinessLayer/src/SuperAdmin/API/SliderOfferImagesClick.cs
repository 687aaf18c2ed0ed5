/*
 * Records and reads clicks on slider offer images through one stored procedure,
 * [examptc].[AddGetSliderOfferImageClicks], with one method per direction.
 * AddSliderOfferImagesClick sends the slider, offer image, creator and IP value for a "save"
 * action. It reports the procedure's code and message only when the code is "1".
 * GetSliderOfferImagesClick sends the same ids with a null IP for a "get" action, maps the first
 * result table into SliderOfferImagesClickBO items, and stores them on the shared instance. Both
 * methods turn any exception into a response with code "0".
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
    public class SliderOfferImagesClick
    {
        private static SliderOfferImagesClick sliderOfferImagesClick;
        /// <summary>
        /// Lazily created and then reused, so objSliderOfferImagesClickBOList is shared by all
        /// callers of this instance.
        /// </summary>
        public static SliderOfferImagesClick _getInstance
        {
            get
            {
                if (sliderOfferImagesClick == null)
                {
                    sliderOfferImagesClick = new SliderOfferImagesClick();
                }
                return sliderOfferImagesClick;
            }
        }
        public List<SliderOfferImagesClickBO> objSliderOfferImagesClickBOList { get; set; }

        public ResponseSliderOfferImagesClickBO AddSliderOfferImagesClick(SliderOfferImagesClickBO objSliderOfferImagesClickBO)
        {
            ResponseSliderOfferImagesClickBO response = new ResponseSliderOfferImagesClickBO();
            try
            {
                System.Collections.Hashtable hst = new System.Collections.Hashtable();
                CommandExecutor cmdExecuter = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet dataSet = new DataSet();
                string[] TableName = { "Clicks" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objSliderOfferImagesClickBO.Action, ParameterDirection.Input);
                if ((objSliderOfferImagesClickBO.Action.ToLower()) == "save")
                {
                    parameters.Add("@SliderId", DbType.Int32, objSliderOfferImagesClickBO.SliderId, ParameterDirection.Input);
                    parameters.Add("@OfferImageId", DbType.Int32, objSliderOfferImagesClickBO.OfferImageId, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objSliderOfferImagesClickBO.CreatedBy, ParameterDirection.Input);
                    // The IP value from CommonMethods.GetIPAddress() is sent only when adding a
                    // click.
                    parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Any result set the procedure returns is not read here; only the output
                // parameters shape the response.
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddGetSliderOfferImageClicks]", dataSet, TableName, parameters);
                var responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Only code "1" is copied into the response. Any other code, such as "0", leaves
                // responseCode and responseMessage at their defaults, so the procedure's message
                // is not passed on.
                if (responseCode == "1")
                {
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        public ResponseSliderOfferImagesClickBO GetSliderOfferImagesClick(SliderOfferImagesClickBO objSliderOfferImagesClickBO)
        {
            ResponseSliderOfferImagesClickBO response = new ResponseSliderOfferImagesClickBO();
            try
            {
                System.Collections.Hashtable hst = new System.Collections.Hashtable();
                CommandExecutor cmdExecuter = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet dataSet = new DataSet();
                string[] TableName = { "Click" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objSliderOfferImagesClickBO.Action, ParameterDirection.Input);
                if ((objSliderOfferImagesClickBO.Action.ToLower()) == "get")
                {
                    parameters.Add("@SliderId", DbType.Int32, objSliderOfferImagesClickBO.SliderId, ParameterDirection.Input);
                    parameters.Add("@OfferImageId", DbType.Int32, objSliderOfferImagesClickBO.OfferImageId, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objSliderOfferImagesClickBO.CreatedBy, ParameterDirection.Input);
                    // The IP is null on reads.
                    parameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddGetSliderOfferImageClicks]", dataSet, TableName, parameters);
                var responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<SliderOfferImagesClickBO> objSliderOfferImagesClickBOList = new List<SliderOfferImagesClickBO>();
                // The fresh list replaces the shared property before mapping, so it reflects the
                // latest successful call.
                this.objSliderOfferImagesClickBOList = objSliderOfferImagesClickBOList;

                if (dataSet != null)
                {
                    // With no result table at all, Tables[0] throws and the catch reports code
                    // "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // TotalClicks and CreatedBy are kept as strings, so database nulls
                            // become empty text. A null Id, OfferImageId or SliderId throws in
                            // Convert.ToInt32 and fails the call.
                            objSliderOfferImagesClickBOList.Add(new SliderOfferImagesClickBO()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                OfferImageId = Convert.ToInt32(dr["OfferImageId"]),
                                SliderId = Convert.ToInt32(dr["SliderId"]),
                                TotalClicks = Convert.ToString(dr["TotalClicks"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }
                        response.responseObject = objSliderOfferImagesClickBOList;
                        response.responseCode = responseCode;
                        // RecordCount is the number of rows mapped, e.g. two click rows give 2.
                        response.RecordCount = dataSet.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // An empty table still returns the procedure's own code and message, with
                        // RecordCount 0.
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message replaces any procedure message, and nothing is rethrown.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
