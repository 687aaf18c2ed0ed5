/*
 * Saves, updates, deletes or lists school subcategories through one stored procedure, mapping its
 * first result table into SchoolSubCategoryBO objects wrapped in a response object. Work goes
 * through the shared instance from _getInstance. AddUpdateGetSchoolSubCategory chooses inputs from
 * Action, executes the procedure and reads @Rcode and @Rmessage. It then fills a list that
 * objSchoolSubCategoryBOList references from before the first row is added. Any exception becomes
 * code "0" with "Data Not Available".
 */
using BusinessLayer.CommonClass;
using BusinessLayer.EnquiryBot.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public   class SchoolSubCategory
    {
        /// <summary>
        /// Null until the first read of _getInstance, then the same object for every caller.
        /// </summary>
        private static SchoolSubCategory schoolSubCategory;
        public static SchoolSubCategory _getInstance
        {
            get
            {
                if (schoolSubCategory == null)
                {
                    schoolSubCategory = new SchoolSubCategory();
                }
                return schoolSubCategory;
            }
        }
        /// <summary>
        /// Shared through the single instance. It references the list of the latest call that
        /// reached the procedure's result, including rows mapped before a failing row.
        /// </summary>
        public List<SchoolSubCategoryBO> objSchoolSubCategoryBOList { get; set; }

        public ResponseSchoolSubCategoryBO AddUpdateGetSchoolSubCategory(SchoolSubCategoryBO objSchoolSubCategoryBO)
        {
            ResponseSchoolSubCategoryBO objResponseBO = new ResponseSchoolSubCategoryBO();
            try
            {
                // Prepare the parameters to Execute.
                Hashtable ht = new Hashtable();
                // Reads the connection string from the "Setting" hashtable in application state,
                // which requires HttpContext.Current. Without it the call falls into the catch
                // block.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableAlias = new string[1] { "Question Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objSchoolSubCategoryBO.Action, ParameterDirection.Input);
                if (objSchoolSubCategoryBO.Action.ToLower() == "save" || objSchoolSubCategoryBO.Action.ToLower() == "update")
                {
                    if (objSchoolSubCategoryBO.Action.ToLower() == "save")
                    {
                        // Only update forwards the caller's SubCategoryId; save sends DBNull.
                        sp.Add("@SubCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@SubCategoryId", DbType.Int32, objSchoolSubCategoryBO.SubCategoryId, ParameterDirection.Input);
                    }
                    sp.Add("@SubCategoryName", DbType.String, objSchoolSubCategoryBO.SubCategoryName, ParameterDirection.Input);
                    sp.Add("@SubCategoryImage", DbType.String, objSchoolSubCategoryBO.SubCategoryImage, ParameterDirection.Input);
                    sp.Add("@CategoryId", DbType.Int32, objSchoolSubCategoryBO.CategoryId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objSchoolSubCategoryBO.BranchId, ParameterDirection.Input);
                    // Unlike the category method, save and update here forward the caller's
                    // IsActive instead of DBNull.
                    sp.Add("@IsActive", DbType.Int32, objSchoolSubCategoryBO.IsActive, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, objSchoolSubCategoryBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UpdatedBy", DbType.String, objSchoolSubCategoryBO.UpdatedBy, ParameterDirection.Input);
                    sp.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objSchoolSubCategoryBO.Action.ToLower() == "Delete".ToLower())
                {
                    // Delete adds no @UpdatedBy or @UpdatedOn, so the procedure receives fewer
                    // parameters here than in the other two branches.
                    sp.Add("@SubCategoryId", DbType.Int32, objSchoolSubCategoryBO.SubCategoryId, ParameterDirection.Input);
                    sp.Add("@CategoryId", DbType.Int32, objSchoolSubCategoryBO.CategoryId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objSchoolSubCategoryBO.BranchId, ParameterDirection.Input);
                    sp.Add("@SubCategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SubCategoryImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, objSchoolSubCategoryBO.IsActive, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                   
                {
                    sp.Add("@SubCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SubCategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SubCategoryImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // The fallback sends CategoryId and BranchId, so the procedure receives the
                    // category and branch while the subcategory fields stay DBNull.
                    sp.Add("@CategoryId", DbType.Int32, objSchoolSubCategoryBO.CategoryId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objSchoolSubCategoryBO.BranchId, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Spelled @IpAddress here, whereas the question and category methods use
                // @ipAddress. The value comes from CommonMethods.GetIPAddress.
                sp.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Both outputs are read after execution, and Convert.ToString turns a null value
                // into an empty string.
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Execute the Store Procedure.
                int i = ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetSchoolSubCategory]", ds, TableAlias, sp);

                // Get Out put parameter values.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Get Record From DataSet.
                List<SchoolSubCategoryBO> lstSchoolSubCategoryBO = new List<SchoolSubCategoryBO>();
                // Assigned before mapping. An empty table leaves the property as an empty list,
                // and a failing row leaves the rows mapped before it.
                objSchoolSubCategoryBOList = lstSchoolSubCategoryBO;
                if (ds != null)
                {
                    // Throws if the procedure returns no result set, and the catch then reports
                    // "Data Not Available".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Thirteen columns are read. DBNull in SubCategoryId, CategoryId,
                            // BranchId or IsActive throws InvalidCastException and fails the whole
                            // call, while DBNull text becomes an empty string.
                            lstSchoolSubCategoryBO.Add(new SchoolSubCategoryBO
                            {
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                SubCategoryImage = Convert.ToString(dr["SubCategoryImage"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                            });
                        }
                        objResponseBO.responseObject = lstSchoolSubCategoryBO;
                        objResponseBO.responseCode = responseCode;
                        // Matches the mapped count: four rows give four objects and RecordCount 4.
                        objResponseBO.RecordCount=ds.Tables[0].Rows.Count;
                        objResponseBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message and the list are not
                        // copied into the response.
                        objResponseBO.responseMessage = "Data Not Available";

                        objResponseBO.RecordCount = 0;
                    }

                }
            }
            catch (Exception)
            {
                // Catches failures from the settings lookup through mapping. The response gets
                // code "0", a zero count and the empty-result message, with no list.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount =  0;
                objResponseBO.responseMessage = "Data Not Available";
            }

            return objResponseBO;
        }
    }
}
