/*
 * Runs dbo.SaveUpdateGetCategoryMaster for one category request and maps its first result table
 * into CategoryMasterBO objects. The shared instance from _getInstance handles each call through
 * AddUpdateGetCategoryMaster. It builds the parameters by Action and runs the procedure. It then
 * copies @Rcode, @Rmessage, the row count and the list into the response. Each call also replaces
 * objCategoryMasterBOList on that instance, and any exception becomes code "0" with the
 * exception's message.
 */
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.Hostel.API
{
    public class CategoryMaster
    {
        /// <summary>
        /// Held in a static field and built on the first _getInstance read, then reused.
        /// </summary>
        private static CategoryMaster categoryMaster;

        public static CategoryMaster _getInstance
        {
            get
            {
                if (categoryMaster == null)
                {
                    categoryMaster = new CategoryMaster();
                }
                return categoryMaster;
            }
        }
        
        /// <summary>
        /// Replaced at each call by that call's list before rows are added, so readers of the
        /// shared instance see the latest call's rows.
        /// </summary>
        public List<CategoryMasterBO> objCategoryMasterBOList { get; set; }

        public ResponseCategoryMasterBO AddUpdateGetCategoryMaster(CategoryMasterBO objCategoryMasterBO)
        {
            ResponseCategoryMasterBO response = new ResponseCategoryMasterBO();
            try
            {
                // The connection string is read from the Hashtable under Application["Setting"];
                // with no current HTTP context this throws and the catch reports it.
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsEmployeeDetails = new DataSet();
                string[] tableNames = { "Category Master" };
                dal.SpParameters spParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParam.Add("@SchoolId", System.Data.DbType.Int32, objCategoryMasterBO.SchoolId, System.Data.ParameterDirection.Input);
                spParam.Add("@BranchId", System.Data.DbType.Int32, objCategoryMasterBO.BranchId, System.Data.ParameterDirection.Input);
                spParam.Add("@Action", System.Data.DbType.String, objCategoryMasterBO.Action, System.Data.ParameterDirection.Input);
                // Case is ignored, so "UPDATE" behaves like "update"; a null Action throws here
                // and ends in the catch.
                if (objCategoryMasterBO.Action.ToLower() == "save" || objCategoryMasterBO.Action.ToLower() == "update")
                {
                    if (objCategoryMasterBO.Action.ToLower() == "save")
                    {
                        // A save sends CategoryId as a database null, and an update sends the
                        // caller's CategoryId, for example 12.
                        spParam.Add("@CategoryId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParam.Add("@CategoryId", System.Data.DbType.Int32, objCategoryMasterBO.CategoryId, System.Data.ParameterDirection.Input);
                    }

                    spParam.Add("@CategoryName", DbType.String, objCategoryMasterBO.CategoryName, System.Data.ParameterDirection.Input);
                    spParam.Add("@Amount", DbType.Int32, objCategoryMasterBO.Amount, System.Data.ParameterDirection.Input);
                    spParam.Add("@Description", DbType.String, objCategoryMasterBO.Description, System.Data.ParameterDirection.Input);
                    // IsActive goes out with DbType.String but each row's IsActive is read with
                    // Convert.ToInt32, so the returned value must convert to a whole number.
                    spParam.Add("@IsActive", DbType.String, objCategoryMasterBO.IsActive, System.Data.ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, objCategoryMasterBO.CreatedBy, System.Data.ParameterDirection.Input);
                }
                else
                {
                    // For any other action the category fields go as nulls, except IsActive, which
                    // is still taken from the caller's object.
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@CategoryId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@CategoryName", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@IsActive", DbType.String, objCategoryMasterBO.IsActive, System.Data.ParameterDirection.Input);
                    spParam.Add("@Amount", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParam.Add("@Description", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                // Both outputs are read after the procedure returns; a null or DBNull output
                // becomes an empty string through Convert.ToString.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.SaveUpdateGetCategoryMaster", dsEmployeeDetails, tableNames, spParam);

                string responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<CategoryMasterBO> categoryList = new List<CategoryMasterBO>();
                objCategoryMasterBOList = categoryList;
                if (dsEmployeeDetails != null)
                {
                    // If the procedure loaded no table, Tables[0] throws and the catch reports it.
                    if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEmployeeDetails.Tables[0].Rows)
                        {
                            // Columns are read by name; a DBNull in CategoryId, Amount, IsActive
                            // or SchoolId makes Convert.ToInt32 throw, while DBNull in the text
                            // columns becomes an empty string.
                            categoryList.Add(new CategoryMasterBO
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                Amount = Convert.ToInt32(dr["Amount"]),
                                Description = Convert.ToString(dr["Description"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),

                            });
                        }
                        response.responseObject = categoryList;
                        response.responseCode = responseCode;
                        // RecordCount equals the number of CategoryMasterBO objects just added.
                        response.RecordCount = dsEmployeeDetails.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // The empty case still passes on the procedure's return code.
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the code is the string "0", the count is 0 and the message is the
                // exception text, and responseObject stays unset.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
