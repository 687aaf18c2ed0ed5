/*
 * Saves a slider entry or lists the sliders of a branch by calling the
 * [examptc].[AddUpdateGetSlider] stored procedure. The Action text must be exactly "Save" or "Get"
 * to pick a branch. AddUpdateGetSliderMaster fills the parameters for that action, reads back
 * @Rcode and @Rmessage, and maps each row of the first result table into a SliderMasterBO. The
 * mapped list is returned in the response and also stored on the shared instance. Any exception
 * becomes a response with code "0".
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
    public class SliderMaster
    {
        private static SliderMaster sliderMaster;
        /// <summary>
        /// Created on first access and reused afterwards, so objSliderMasterBOList is shared by
        /// every caller of this instance.
        /// </summary>
        public static SliderMaster _getInstance
        {
            get
            {
                if (sliderMaster == null)
                {
                    sliderMaster = new SliderMaster();
                }
                return sliderMaster;
            }
        }
        public List<SliderMasterBO> objSliderMasterBOList { get; set; }

        public ResponseSliderMasterBO AddUpdateGetSliderMaster(SliderMasterBO objSliderMasterBO)
        {
            ResponseSliderMasterBO response = new ResponseSliderMasterBO();
            try
            {
                System.Collections.Hashtable hst = new System.Collections.Hashtable();
                CommandExecutor cmdExecuter = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet dataSet = new DataSet();
                string[] TableName = { "Slider Image" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objSliderMasterBO.Action, ParameterDirection.Input);
                // This comparison is case-sensitive. "save" or "get" match neither branch, so only
                // @Action and the two output parameters are passed.
                if (objSliderMasterBO.Action == "Save")
                {
                    parameters.Add("@BranchId", DbType.Int32, objSliderMasterBO.BranchId, ParameterDirection.Input);
                    // @SliderId is null on save, so only branch, name, flag and creator carry
                    // values.
                    parameters.Add("@SliderId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SliderName", DbType.String, objSliderMasterBO.SliderName, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, objSliderMasterBO.IsActive, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objSliderMasterBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objSliderMasterBO.Action == "Get")
                {
                    // Get filters by @BranchId alone and sends the other inputs as database null.
                    parameters.Add("@BranchId", DbType.Int32, objSliderMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@SliderId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SliderName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddUpdateGetSlider]", dataSet, TableName, parameters);
                // Output values are read only after ExecuteDataSet returns. An Int16 code of 1
                // becomes the string "1".
                var responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<SliderMasterBO> objSliderMasterBOList = new List<SliderMasterBO>();
                // The list is stored on the shared instance before it is filled. After a
                // successful call the property holds that call's rows, or an empty list when none
                // came back.
                this.objSliderMasterBOList = objSliderMasterBOList;

                if (dataSet != null)
                {
                    // If the procedure returns no result table, Tables[0] throws and the catch
                    // answers with code "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // A database null in BranchId, SliderId or IsActive makes
                            // Convert.ToInt32 throw and ends in the catch. CreatedOn is kept as
                            // text, so a null there becomes an empty string.
                            objSliderMasterBOList.Add(new SliderMasterBO()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SliderId = Convert.ToInt32(dr["SliderId"]),
                                SliderName = Convert.ToString(dr["SliderName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }
                        response.responseObject = objSliderMasterBOList;
                        response.responseCode = responseCode;
                        // RecordCount equals the rows mapped, e.g. four sliders give 4.
                        response.RecordCount = dataSet.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // An empty result still carries the procedure's code and message.
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported, not rethrown: code "0", RecordCount 0 and the exception's
                // message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
