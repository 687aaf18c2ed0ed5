/*
 * Adds one or more mess categories in a single call to the stored procedure Mess.AddCategory,
 * sending the names as a table-valued parameter. AddMessCategoryMaster fills a one-column
 * DataTable from CategoryList, adds branch, status and audit values, and then builds the response
 * from the @Rcode output. A code of "1" passes the procedure's message through, "2627" is reported
 * as a duplicate, and anything else is reported as a failed save. No rows are read back, so
 * responseObject is never set here.
 */
using BusinessLayer.Mess.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Web;
using BusinessLayer.CommonClass;


namespace BusinessLayer.Mess.API
{
    public class SaveCategoryMaster
    {
        private static SaveCategoryMaster categoryMaster;
        /// <summary>
        /// Created on first read and reused on every later read.
        /// </summary>
        public static SaveCategoryMaster _getInstance
        {
            get
            {
                if (categoryMaster == null)
                {
                    categoryMaster = new SaveCategoryMaster();
                }
                return categoryMaster;
            }
        }
        public List<SaveCategoryMasterBO> objSaveCategoryMasterBOList { get; set; }

        public ResponseSaveCategoryMasterBO AddMessCategoryMaster(SaveCategoryMasterBO objSaveCategoryMasterBO)
        {
            DataSet ds = new DataSet();
            // Each CategoryList entry later becomes one row of this single CategoryName column, in
            // list order.
            DataTable dt = new DataTable();
            dt.Columns.Add("CategoryName");
            ResponseSaveCategoryMasterBO objResponseBO = new ResponseSaveCategoryMasterBO();
            try
            {
                Hashtable htmlmessage = new Hashtable();
                CommandExecutor ie = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);             
                string[] TableName = { "Category List" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objSaveCategoryMasterBO.Action, ParameterDirection.Input);
                // Only save fills parameters, and any other Action sends just @Action and the
                // outputs. A null Action throws here and a null CategoryList throws in the loop,
                // both caught below.
                if (objSaveCategoryMasterBO.Action.ToLower() == "save")
                {
                    foreach (var val in objSaveCategoryMasterBO.CategoryList)
                    {
                        dt.Rows.Add(val.CategoryName);
                    }
                  
                    // This is passed with SqlDbType.Structured through AddSQL, unlike the other
                    // parameters, so the whole DataTable travels as one argument. An empty
                    // CategoryList sends an empty table.
                    sp.AddSQL("@List", SqlDbType.Structured, dt, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objSaveCategoryMasterBO.BranchId, ParameterDirection.Input);
                    if (objSaveCategoryMasterBO.IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@CreatedBy", DbType.Int32, objSaveCategoryMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ie.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddCategory", ds, TableName, sp);
                string rCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Only the @Rcode output decides the result; the DataSet is not inspected.
                if (rCode == "1")
                {
                    objResponseBO.responseCode = rCode;
                    objResponseBO.responseMessage = rMessage;
                }
                else if (rCode == "2627")
                {
                    // Code 2627 from the procedure is turned into a fixed duplicate message with
                    // code "0".
                    objResponseBO.responseMessage = "Record already exist in the database";
                    objResponseBO.responseCode = "0";
                }
                else
                {
                    // Every other code, including "0" or an empty output, is reported as not
                    // saved.
                    objResponseBO.responseMessage = "Record not save in database";
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Exceptions return code "0" with their message.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
    }
}
