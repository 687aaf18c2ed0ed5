/*
 * Records and reads click counts for slider images through one stored procedure, with a separate
 * method for each direction. AddSliderImagesClick sends a click (slider, image, user and caller
 * IP) and reports only the procedure's code and message. GetSliderImagesClick sends the same ids
 * and maps the first returned table into SliderImagesClickBO items with their totals. Both methods
 * build their own CommandExecutor, parameters and data set on each call, read the connection
 * string from the application's "Setting" hashtable, and turn any exception into code "0". The
 * instance from _getInstance keeps only the list from the last read.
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
    public class SliderImagesClick
    {
        //Create instant of class SliderImagesClick  
        static SliderImagesClick sliderImagesClick;

        /// <summary>
        /// The first read creates the instance and later reads return the same object, so its list
        /// property is shared by every caller.
        /// </summary>
        public static SliderImagesClick _getInstance
        {
            get
            {
                // check if the instance if null then create a new instance.
                if (sliderImagesClick == null)
                {
                    sliderImagesClick = new SliderImagesClick();

                }
                return sliderImagesClick;
            }

        }

        /// <summary>
        /// Each GetSliderImagesClick call that reaches the mapping step replaces this list;
        /// AddSliderImagesClick never touches it.
        /// </summary>
        public List<SliderImagesClickBO> objSliderImagesClickBOList { get; set; }


        public ResponseSliderImagesClickBO AddSliderImagesClick(SliderImagesClickBO objSliderImagesClickBO)
        {
            ResponseSliderImagesClickBO objResponseSliderImagesClickBO = new ResponseSliderImagesClickBO();
            try
            {
                System.Collections.Hashtable htSetting = new System.Collections.Hashtable();
                CommandExecutor dbexeObj = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet dataObj = new DataSet();
                string[] strTableNames = { "Clicks" };

                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objSliderImagesClickBO.Action, ParameterDirection.Input);
                if (objSliderImagesClickBO.Action.ToLower() == "save")
                {
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImagesClickBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImageId", DbType.Int32, objSliderImagesClickBO.ImageId, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objSliderImagesClickBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                dbexeObj.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[AddUpdateSliderImageClicks]", dataObj, strTableNames, spParameters);
                String strdRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                String strdRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

               
                // The code and message are copied only when @Rcode comes back as "1". For any
                // other code, the response keeps its initial values and the procedure's message is
                // not passed on.
                if (strdRcode == "1")
                {
                    objResponseSliderImagesClickBO.responseCode = strdRcode;
                    objResponseSliderImagesClickBO.responseMessage = strdRmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseSliderImagesClickBO.responseCode = "0";
                // This is the only place the add sets RecordCount; the success path leaves it at
                // its initial value.
                objResponseSliderImagesClickBO.RecordCount = 0;
                objResponseSliderImagesClickBO.responseMessage = ex.Message;
            }
            return objResponseSliderImagesClickBO;
        }
        public ResponseSliderImagesClickBO GetSliderImagesClick(SliderImagesClickBO objSliderImagesClickBO)
        {
            ResponseSliderImagesClickBO objResponseSliderImagesClickBO = new ResponseSliderImagesClickBO();
            try
            {
                System.Collections.Hashtable htSetting = new System.Collections.Hashtable();
                CommandExecutor dbexeObj = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet dataObj = new DataSet();
                // The mapping reads the result by index 0, so this table name does not take part
                // in reading the rows.
                string[] strTableNames = { "Click" };

                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objSliderImagesClickBO.Action, ParameterDirection.Input);
                if (objSliderImagesClickBO.Action.ToLower() == "get")
                {
                    spParameters.Add("@SliderId", DbType.Int32, objSliderImagesClickBO.SliderId, ParameterDirection.Input);
                    spParameters.Add("@ImageId", DbType.Int32, objSliderImagesClickBO.ImageId, ParameterDirection.Input);                    
                    spParameters.Add("@CreatedBy", DbType.Int32,objSliderImagesClickBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                dbexeObj.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[AddUpdateSliderImageClicks]", dataObj, strTableNames, spParameters);
                String strdRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                String strdRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<SliderImagesClickBO> objSliderImagesClickBOList = new List<SliderImagesClickBO>();
                // The property is set before mapping, so a read that returns no rows leaves it as
                // an empty list.
                this.objSliderImagesClickBOList = objSliderImagesClickBOList;
                if (dataObj != null)
                {
                    if (dataObj.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataObj.Tables[0].Rows)
                        {
                            // TotalClicks, CreatedBy and CreatedOn are kept as strings, and a date
                            // in CreatedOn is formatted by Convert.ToString with the current
                            // culture. Id, ImageId and SliderId must be non-null, or
                            // Convert.ToInt32 throws and the read returns code "0".
                            objSliderImagesClickBOList.Add(new SliderImagesClickBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                ImageId = Convert.ToInt32(dr["ImageId"]),
                                SliderId = Convert.ToInt32(dr["SliderId"]),
                                TotalClicks = Convert.ToString(dr["TotalClicks"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),                         
                                CreatedOn = Convert.ToString(dr["CreatedOn"])

                            });
                        }
                        objResponseSliderImagesClickBO.responseObject = objSliderImagesClickBOList;
                        objResponseSliderImagesClickBO.responseCode = strdRcode;
                        // RecordCount equals the row count; for example, 5 click rows give 5.
                        objResponseSliderImagesClickBO.RecordCount = dataObj.Tables[0].Rows.Count;
                        objResponseSliderImagesClickBO.responseMessage = strdRmessage;
                    }
                    else
                    {
                        objResponseSliderImagesClickBO.responseCode = strdRcode;
                        objResponseSliderImagesClickBO.responseMessage = strdRmessage;
                        objResponseSliderImagesClickBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed read returns code "0" with the exception text and no responseObject.
                objResponseSliderImagesClickBO.responseCode = "0";
                objResponseSliderImagesClickBO.RecordCount = 0;
                objResponseSliderImagesClickBO.responseMessage = ex.Message;
            }
            return objResponseSliderImagesClickBO;
        }
    }
}
