/*
 * Runs the [dbo].[AddUpdateGetThoughtCategory] stored procedure for a thought-category request and
 * returns the outcome as a ResponseThoughtCategoryBO. AddUpdateGetThoughtCategory chooses its
 * inputs by the lower-cased Action and adds CommonMethods.GetIPAddress() as @ipAddress plus two
 * outputs. After executing, it maps every row of the first result table into ThoughtCategoryBO
 * items, whatever the action. The mapped list is also stored on the shared instance returned by
 * _getInstance. Failures, including a null Action, come back as code "0" with the exception
 * message and a count of 0.
 */
using dal;
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.SuperAdmin.API
{
    public class ThoughtCategory
    {
        private static ThoughtCategory thoughtCategory;

        /// <summary>
        /// Creates one instance lazily and returns it on every later read, so all callers share the
        /// list properties.
        /// </summary>
        public static ThoughtCategory _getInstance
        {
            get
            {
                if (thoughtCategory == null)
                {
                    thoughtCategory = new ThoughtCategory();
                }
                return thoughtCategory;
            }
        }
        public List<ThoughtCategoryBO> objThoughtCategoryBOList { get; set; }
        public List<ThoughtCategoryBO> objThoughtCategoryImagesList { get; set; }

        /// <summary>
        /// Api used to Add, Update and Get Thought Category
        /// </summary>
        /// <param name="objThoughtCategoryBO"></param>
        /// <returns></returns>
        public ResponseThoughtCategoryBO AddUpdateGetThoughtCategory(ThoughtCategoryBO objThoughtCategoryBO)
        {
            ResponseThoughtCategoryBO objresponseThoughtCategoryBO = new ResponseThoughtCategoryBO();
            try
            {
                Hashtable htCon = new Hashtable();
                CommandExecutor objExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray_tblName = { "tbl_ThoughtCategory" };

                SpParameters spDetails = new SpParameters(CommandExecutor.RdbmsType);
                spDetails.Add("@Action", DbType.String, objThoughtCategoryBO.Action, ParameterDirection.Input);
                // Save and update send the same fields and differ only in @CategoryId: null for
                // save, and the request's CategoryId for update.
                if (objThoughtCategoryBO.Action.ToLower() == "save" || objThoughtCategoryBO.Action.ToLower() == "update")
                {
                    if (objThoughtCategoryBO.Action.ToLower() == "save")
                    {
                        spDetails.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        spDetails.Add("@CategoryId", DbType.Int32, objThoughtCategoryBO.CategoryId, ParameterDirection.Input);
                    }
                    spDetails.Add("@CategoryName", DbType.String, objThoughtCategoryBO.CategoryName, ParameterDirection.Input);
                    spDetails.Add("@CategoryLogo", DbType.String, objThoughtCategoryBO.CategoryLogo, ParameterDirection.Input);
                    spDetails.Add("@AppAccessId", DbType.String, objThoughtCategoryBO.AppAccessId, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.String, objThoughtCategoryBO.IsActive, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, objThoughtCategoryBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Every other action, including unrecognised text, sends null for everything
                    // except @Action and @AppAccessId.
                    spDetails.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CategoryLogo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@AppAccessId", DbType.String, objThoughtCategoryBO.AppAccessId, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                spDetails.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spDetails.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spDetails.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows are read from ds.Tables[0] once this returns. If the procedure yields no
                // result set, that index throws and the catch reports code "0".
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetThoughtCategory]", ds, strArray_tblName, spDetails);
                var strResponseCode = Convert.ToString(spDetails.GetOutputParamValue("@Rcode"));
                var strResponseMessage = Convert.ToString(spDetails.GetOutputParamValue("@Rmessage"));

                List<ThoughtCategoryBO> objThoughtCategoryBOList = new List<ThoughtCategoryBO>();
                // The property is replaced on every call, save and update included, so it holds
                // only the last call's rows.
                this.objThoughtCategoryBOList = objThoughtCategoryBOList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Rows are mapped for every action, so save and update responses also
                            // carry whatever rows the procedure returns. IsActive is sent as a
                            // string but read back with Convert.ToInt32. A DBNull in any int
                            // column throws InvalidCastException into the catch.
                            objThoughtCategoryBOList.Add(new ThoughtCategoryBO
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SubCategoryCount = Convert.ToInt32(dr["SubCategoryCount"])

                            });
                        }
                        objresponseThoughtCategoryBO.responseObject = objThoughtCategoryBOList;
                        objresponseThoughtCategoryBO.responseCode = strResponseCode;
                        // RecordCount equals the number of mapped rows; for example, 4 rows give a
                        // count of 4 and four list items.
                        objresponseThoughtCategoryBO.RecordCount = ds.Tables[0].Rows.Count;
                        objresponseThoughtCategoryBO.responseMessage = strResponseMessage;
                    }
                    else
                    {
                        // When no rows come back, the caller gets the procedure's code and message.
                        objresponseThoughtCategoryBO.responseCode = strResponseCode;
                        objresponseThoughtCategoryBO.responseMessage = strResponseMessage;
                        objresponseThoughtCategoryBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // responseObject is not set here, so a failed call returns no list.
                objresponseThoughtCategoryBO.responseCode = "0";
                objresponseThoughtCategoryBO.RecordCount = 0;
                objresponseThoughtCategoryBO.responseMessage = ex.Message;
            }
            return objresponseThoughtCategoryBO;
        }
    }
}
