/*
 * Saves, updates, deletes or lists school categories through one stored procedure and maps its
 * first result table into SchoolCategoryBO objects inside a response object. The shared instance
 * from _getInstance runs AddUpdateGetSchoolCategory. That method chooses inputs from Action,
 * executes the procedure, reads @Rcode and @Rmessage, and fills a list that
 * objSchoolCategoryBOList already points at. A failure at any step is caught and returned as code
 * "0" with "Data Not Available".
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
   public class SchoolCategory
    {
        /// <summary>
        /// Lazily created on first access and then shared by every caller of _getInstance.
        /// </summary>
        private static SchoolCategory schoolCategory;
        public static SchoolCategory _getInstance
        {
            get
            {
                if (schoolCategory == null)
                {
                    schoolCategory = new SchoolCategory();
                }
                return schoolCategory;
            }
        }
        /// <summary>
        /// Points at the list being filled by the latest call, so rows appear in it as they are
        /// mapped. It is replaced only once the procedure has run.
        /// </summary>
        public List<SchoolCategoryBO> objSchoolCategoryBOList { get; set; }

        /// <summary>
        /// Action is compared in lower case. "save" and "update" send the category fields, "delete"
        /// sends the id, branch and IsActive, and anything else sends only BranchId with the rest
        /// as DBNull. A null Action throws and is reported through the catch block.
        /// </summary>
        public ResponseSchoolCategoryBO AddUpdateGetSchoolCategory(SchoolCategoryBO objSchoolCategoryBO)
        {
            ResponseSchoolCategoryBO objResponseBO = new ResponseSchoolCategoryBO();
            try
            {
                // Prepare the parameters to Execute.
                Hashtable ht = new Hashtable();
                // The connection string is looked up in the "Setting" hashtable of application
                // state, so this runs only where HttpContext.Current is available.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableAlias = new string[1] { "Question Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objSchoolCategoryBO.Action, ParameterDirection.Input);
                if (objSchoolCategoryBO.Action.ToLower() == "save" || objSchoolCategoryBO.Action.ToLower() == "update")
                {
                    if (objSchoolCategoryBO.Action.ToLower() == "save")
                    {
                        // Save leaves CategoryId as DBNull, and update passes the caller's
                        // CategoryId.
                        sp.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@CategoryId", DbType.Int32, objSchoolCategoryBO.CategoryId, ParameterDirection.Input);
                    }
                    sp.Add("@BranchId", DbType.Int32, objSchoolCategoryBO.BranchId, ParameterDirection.Input);
                    sp.Add("@CategoryName", DbType.String, objSchoolCategoryBO.CategoryName, ParameterDirection.Input);
                    sp.Add("@CategoryImage", DbType.String, objSchoolCategoryBO.CategoryImage, ParameterDirection.Input);
                    // Save and update send IsActive as DBNull; only the delete branch forwards the
                    // caller's IsActive value.
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, objSchoolCategoryBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // UpdatedBy and UpdatedOn are added only in this branch; the delete and
                    // fallback branches send neither parameter.
                    sp.Add("@UpdatedBy", DbType.String, objSchoolCategoryBO.UpdatedBy, ParameterDirection.Input);
                    sp.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if(objSchoolCategoryBO.Action.ToLower() == "Delete".ToLower())
                {
                    sp.Add("@CategoryId", DbType.Int32, objSchoolCategoryBO.CategoryId, ParameterDirection.Input);
                    sp.Add("@CategoryImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objSchoolCategoryBO.BranchId, ParameterDirection.Input);
                    sp.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, objSchoolCategoryBO.IsActive, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // The fallback still passes the caller's BranchId, so the procedure receives
                    // the branch while every other field is DBNull.
                    sp.Add("@BranchId", DbType.Int32, objSchoolCategoryBO.BranchId, ParameterDirection.Input);
                    sp.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CategoryImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Registered as outputs before execution and read back after it. Convert.ToString
                // turns a null result into an empty string.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Execute the Store Procedure.
                int i = ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetSchoolCategory]", ds, TableAlias, sp);

                // Get Out put parameter values.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Get Record From DataSet.
                List<SchoolCategoryBO> categoryList = new List<SchoolCategoryBO>();
                // The property references the same list the loop fills. With no rows it holds an
                // empty list, and if a row fails to convert it keeps the rows added before the
                // failure.
                objSchoolCategoryBOList = categoryList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Twelve columns are read per row. DBNull in CategoryId, BranchId,
                            // IsActive or SubCategoryCount throws InvalidCastException and fails
                            // the call, while text columns read DBNull as an empty string.
                            categoryList.Add(new SchoolCategoryBO
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryImage = Convert.ToString(dr["CategoryImage"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                SubCategoryCount= Convert.ToInt32(dr["SubCategoryCount"]),
                            });
                        }
                        objResponseBO.responseObject = categoryList;
                        objResponseBO.responseCode = responseCode;
                        // Equals the number of mapped categories: five rows give RecordCount 5.
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // An empty table leaves responseCode and responseObject unassigned; only
                        // the fixed message and a zero count are set.
                        objResponseBO.responseMessage = "Data Not Available";

                        objResponseBO.RecordCount = 0;
                    }

                }
            }
            catch (Exception)
            {
                // Covers everything from the settings lookup to row mapping; responseObject is not
                // assigned here.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = "Data Not Available";
            }

            return objResponseBO;
        }
    }
}
