/*
 * Runs every mess category operation through one stored procedure, Mess.AddUpdateGetCategory, and
 * picks the parameters to send from the request's Action ("save", "get", "update" or
 * "changestatus"). The connection string comes from the application-wide "Setting" hashtable, so
 * calls need a live HttpContext. After the procedure runs, the first result table is mapped into
 * CategoryMasterBO rows. Those rows are returned in a ResponseCategoryMasterBO together with the
 * procedure's @Rcode and @Rmessage output values. The same list is also stored on
 * objCategoryMasterBOList, which the shared _getInstance object keeps between calls, and any
 * exception becomes a response with code "0" instead of propagating.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Mess.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Mess.API
{
    /// <summary>
    /// Callers can build instances directly with the public constructor or share one through
    /// _getInstance; only the shared one keeps objCategoryMasterBOList across callers.
    /// </summary>
    public class CategoryMaster
    {
        #region Singleton Instance
        /// <summary>
        /// Backing field for _getInstance; stays null until that property is first read.
        /// </summary>
        private static CategoryMaster categoryMaster;
        public CategoryMaster()
        {

        }

        /// <summary>
        /// Creates the shared instance on first read and returns that same object on every later
        /// read.
        /// </summary>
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
        #endregion
        /// <summary>
        /// Holds the list built by the latest AddUpdateGetMessCategoryMaster call on this instance.
        /// A call that fails before the list is replaced leaves the previous call's list here.
        /// </summary>
        public List<CategoryMasterBO> objCategoryMasterBOList { get; set; }

        public ResponseCategoryMasterBO AddUpdateGetMessCategoryMaster(CategoryMasterBO objCategoryMasterBO)
        {
            ResponseCategoryMasterBO responseObj = new ResponseCategoryMasterBO();
            try
            {
                // HttpContext.Current is null outside a request, and a missing "Setting" entry
                // leaves ht null. In either case the next line throws and the catch builds the
                // error response.
                Hashtable ht = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor ch = new CommandExecutor(Convert.ToString(ht["ConnectionString"]), true);
                DataSet dsspdetail = new DataSet();
                // Names the single table that ExecuteDataSet fills; the mapping below reads only
                // Tables[0].
                string[] TableName =
                {
                    "Category Master"
                };
                SpParameters SP = new SpParameters(RdbmsType.SqlServer);

                // @Action is sent in its original casing; only the C# branch tests lower-case it.
                SP.Add("@Action", DbType.String, objCategoryMasterBO.Action, ParameterDirection.Input);
                // Save sends a null @CategoryId, so no existing id reaches the procedure.
                if (objCategoryMasterBO.Action.ToLower() == "save")
                {
                    SP.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP.Add("@CategoryName", DbType.String, objCategoryMasterBO.CategoryName, ParameterDirection.Input);
                    SP.Add("@BranchId", DbType.Int32, objCategoryMasterBO.BranchId, ParameterDirection.Input);
                    // Any casing of "active" maps to 1; every other value, for example "Inactive"
                    // or an empty string, maps to 0.
                    if (objCategoryMasterBO.IsActive.ToLower() == "active")
                    {
                        SP.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        SP.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    SP.Add("@CreatedBy", DbType.Int16, objCategoryMasterBO.CreatedBy, ParameterDirection.Input);
                    SP.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input); 
                }
                else if (objCategoryMasterBO.Action.ToLower() == "get")
                {
                    // Get filters only by @BranchId; every other input parameter is sent as
                    // DBNull.
                    SP.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP.Add("@BranchId", DbType.Int32, objCategoryMasterBO.BranchId, ParameterDirection.Input);
                    SP.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    SP.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    SP.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objCategoryMasterBO.Action.ToLower() == "update")
                {
                    // Update fills the same fields as save but also passes the real CategoryId.
                    SP.Add("@CategoryId", DbType.String, objCategoryMasterBO.CategoryId, ParameterDirection.Input);
                    SP.Add("@CategoryName", DbType.String, objCategoryMasterBO.CategoryName, ParameterDirection.Input);
                    SP.Add("@BranchId", DbType.Int32, objCategoryMasterBO.BranchId, ParameterDirection.Input);
                    if(objCategoryMasterBO.IsActive.ToLower() == "active" )
                    {
                        SP.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        SP.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    SP.Add("@CreatedBy", DbType.Int16, objCategoryMasterBO.CreatedBy, ParameterDirection.Input);
                    SP.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objCategoryMasterBO.Action.ToLower() == "changestatus")
                {
                    // Here @CategoryId is declared as Int32, whereas save, get and update declare
                    // it as String.
                    SP.Add("@CategoryId", DbType.Int32, objCategoryMasterBO.CategoryId, ParameterDirection.Input);
                    SP.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP.Add("@BranchId", DbType.Int32, objCategoryMasterBO.BranchId, ParameterDirection.Input);
                    SP.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    SP.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // This comparison is case-sensitive, so only exactly "Active" gives 1;
                    // "active" or null gives 0.
                    if (objCategoryMasterBO.IsActive == "Active")
                    {
                        SP.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        SP.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                // Both output parameters are added for every Action, after the branch-specific
                // inputs, and are read back once the procedure has run.
                SP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ch.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddUpdateGetCategory", dsspdetail, TableName, SP);
                // Convert.ToString turns a null output value into an empty string, so res_code and
                // res_message are never null.
                string res_code = Convert.ToString(SP.GetOutputParamValue("@Rcode"));
                string res_message = Convert.ToString(SP.GetOutputParamValue("@Rmessage"));
                List<CategoryMasterBO> categoryList = new List<CategoryMasterBO>();
                // The property points at the new list before any row is read, so it and
                // responseObject end up as the same list object.
                objCategoryMasterBOList = categoryList;
                if (dsspdetail != null)
                {
                    // Indexing Tables[0] throws if no result table came back; the catch then
                    // reports code "0".
                    if (dsspdetail.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsspdetail.Tables[0].Rows)
                        {
                            // Each column is read by name. A missing column, or a DBNull in
                            // CategoryId or BranchId, throws and aborts the mapping, leaving a
                            // partly filled list on objCategoryMasterBOList.
                            categoryList.Add(new CategoryMasterBO()
                            {
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                        // With rows, the response passes on the procedure's own code and message.
                        // For example, 3 rows with @Rcode 1 give responseCode "1" and RecordCount
                        // 3.
                        responseObj.responseObject = categoryList;
                        responseObj.responseCode = res_code;
                        responseObj.RecordCount = dsspdetail.Tables[0].Rows.Count;
                        responseObj.responseMessage = res_message;
                    }
                    else
                    {
                        // With no rows, @Rcode and @Rmessage are discarded and a fixed message
                        // with code "0" is returned, so a save or update whose procedure returns
                        // no rows also reports "0".
                        responseObj.responseMessage = "Record not exist in database";
                        responseObj.RecordCount = 0;
                        responseObj.responseCode = "0";
                    }
                }
                else
                {
                    responseObj.responseMessage = res_message;
                    responseObj.RecordCount = 0;
                    responseObj.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Errors from any step, including the connection lookup, surface only as this
                // message; nothing is rethrown.
                responseObj.responseCode = "0";
                responseObj.responseMessage = ex.Message;
                responseObj.RecordCount = 0;
            }
            return responseObj;
        }

    }
}
