/*
 * Saves, updates, lists or deletes income/expense categories through one stored procedure,
 * Fee.AddUpdateGetIncomeExpenseCategory, choosing which parameters to send from the request's
 * Action text. Each branch reads fields from the request's item list, where a later item
 * overwrites an earlier one, so only the last item's values reach the database. After execution,
 * the procedure's first result set is mapped row by row into IncomeExpenseCategoryList objects.
 * Those objects are returned inside a single wrapping IncomeExpenseCategoryBO, together with the
 * output code and message. The shared singleton also exposes the mapped list through a public
 * property that each call replaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Net.Http;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using static System.Net.Mime.MediaTypeNames;
namespace BusinessLayer.GALMEVIO.API
{
    public class IncomeExpenseCategory
    {
        /// <summary>
        /// This is null until _getInstance is first read; after that every caller gets this one
        /// object, including its list property.
        /// </summary>
        private static IncomeExpenseCategory incomeExpenseCategory;
        public static IncomeExpenseCategory _getInstance
        {
            get
            {
                if (incomeExpenseCategory == null)
                {
                    incomeExpenseCategory = new IncomeExpenseCategory();
                }
                return incomeExpenseCategory;
            }
        }

        /// <summary>
        /// This list is set on the shared singleton by each call. Concurrent requests overwrite
        /// each other's list; each response is built from its own call's rows.
        /// </summary>
        public List<IncomeExpenseCategoryList> objIncomeExpenseCategoryList { get; set; }
        public ResponseIncomeExpenseCategoryBO SaveUpdateGetIncomeExpenseCategory(IncomeExpenseCategoryBO objIncomeExpenseCategoryBO)
        {
           
            ResponseIncomeExpenseCategoryBO objResponseBao = new ResponseIncomeExpenseCategoryBO();
            try
            {
                DataSet dsResponse = new DataSet();
                DataTable dtResponse = new DataTable();
                Hashtable _htstng = new Hashtable();
                _htstng = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(_htstng["ConnectionString"]), true);
                DataSet ds = new DataSet();
                SpParameters objpara = new SpParameters(RdbmsType.SqlServer);
                objpara.Add("@Action", DbType.String, objIncomeExpenseCategoryBO.Action, ParameterDirection.Input);
                string CategoryName = "";
                string IsActive = "";
                int BranchId = 0;
                int CategoryId = 0;
                int CreatedBy = 0;
                // These defaults (empty strings and zeros) are what gets sent when the item list
                // is empty; an empty IsActive then maps to 0.
                if (objIncomeExpenseCategoryBO.Action.ToLower() == "save")
                {
                    // With items whose BranchId is 3 and then 5, the loop ends holding 5, so only
                    // the last item's values are sent.
                    foreach (IncomeExpenseCategoryList incomeExpenseCategoryList in objIncomeExpenseCategoryBO.incomeExpenseCategoryList)
                    {
                        BranchId = incomeExpenseCategoryList.BranchId;
                        CategoryId = incomeExpenseCategoryList.CategoryId;
                        CategoryName = incomeExpenseCategoryList.CategoryName;
                        IsActive = incomeExpenseCategoryList.IsActive;
                        CreatedBy = incomeExpenseCategoryList.CreatedBy;
                    }
                    // A new category has no id yet, so @CategoryId is sent as NULL.
                    objpara.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objpara.Add("@CategoryName", DbType.String, CategoryName, ParameterDirection.Input);
                    objpara.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Only "active", in any letter case, becomes 1; "Inactive", "yes" or "" become
                    // 0. A null IsActive throws here.
                    if (IsActive.ToLower() == "active")
                    { objpara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input); }
                    else
                    { objpara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input); }
                    objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseCategoryBO.Action.ToLower() == "update")
                {
                    foreach (IncomeExpenseCategoryList incomeExpenseCategoryList in objIncomeExpenseCategoryBO.incomeExpenseCategoryList)
                    {
                        CategoryName = incomeExpenseCategoryList.CategoryName;
                        BranchId = incomeExpenseCategoryList.BranchId;
                        IsActive = incomeExpenseCategoryList.IsActive;
                        CreatedBy = incomeExpenseCategoryList.CreatedBy;
                        CategoryId = incomeExpenseCategoryList.CategoryId;
                    }
                    // Unlike save, update passes the item's CategoryId rather than NULL.
                    objpara.Add("@CategoryId", DbType.Int32, CategoryId, ParameterDirection.Input);
                    objpara.Add("@CategoryName", DbType.String, CategoryName, ParameterDirection.Input);
                    objpara.Add("@BranchId", DbType.String, BranchId, ParameterDirection.Input);
                    objpara.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    { objpara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input); }
                    else
                    { objpara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input); }

                    objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseCategoryBO.Action.ToLower() == "get")
                {
                    // Listing reads only BranchId from the items; every other input is sent as
                    // NULL.
                    foreach (IncomeExpenseCategoryList incomeExpenseCategoryList in objIncomeExpenseCategoryBO.incomeExpenseCategoryList)
                    {
                        BranchId = incomeExpenseCategoryList.BranchId;
                    }
                    objpara.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objpara.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objIncomeExpenseCategoryBO.Action.ToLower() == "delete")
                {
                    // Delete sends the last item's BranchId and CategoryId; name, creator and
                    // status are sent as NULL.
                    foreach (IncomeExpenseCategoryList incomeExpenseCategoryList in objIncomeExpenseCategoryBO.incomeExpenseCategoryList)
                    {
                        BranchId = incomeExpenseCategoryList.BranchId;
                        CategoryId = incomeExpenseCategoryList.CategoryId;
                     
                    }
                    objpara.Add("@CategoryId", DbType.Int32, CategoryId, ParameterDirection.Input);
                    objpara.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objpara.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objpara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objpara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Each of the four branches adds the same six named inputs after @Action, so the
                // procedure gets one parameter shape whichever of them ran. The "Fee Group" label
                // names the filled table, but the table is read below by index.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetIncomeExpenseCategory", dsResponse, new string[] { "Fee Group" }, objpara);
                string responseCode = Convert.ToString(objpara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objpara.GetOutputParamValue("@Rmessage"));
                List<IncomeExpenseCategoryList> objIncomeExpenseCategoryList = new List<IncomeExpenseCategoryList>();
                // The property and the local refer to the same list object, so rows added below
                // are also visible through the property.
                this.objIncomeExpenseCategoryList = objIncomeExpenseCategoryList;
                if (dsResponse != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch
                    // reports it.
                    if (dsResponse.Tables[0].Rows.Count > 0)
                    {
                        //Convert DataTable to List Here
                        foreach (DataRow objDataRow in dsResponse.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull in BranchId, CategoryId or
                            // CreatedBy, which ends the call in the catch; the string columns turn
                            // DBNull into "".
                            objIncomeExpenseCategoryList.Add(new IncomeExpenseCategoryList { BranchId = Convert.ToInt32(objDataRow["BranchId"]), CategoryId = Convert.ToInt32(objDataRow["CategoryId"]), CategoryName = Convert.ToString(objDataRow["CategoryName"]), CreatedBy = Convert.ToInt32(objDataRow["CreatedBy"]), IsActive = Convert.ToString(objDataRow["IsActive"]), CreatedOn = Convert.ToString(objDataRow["CreatedOn"]) });
                        }

                        List<IncomeExpenseCategoryBO> objBaoList = new List<IncomeExpenseCategoryBO>();
                        objBaoList.Add(new IncomeExpenseCategoryBO { incomeExpenseCategoryList = objIncomeExpenseCategoryList });

                        objResponseBao.responseCode = responseCode;
                        objResponseBao.responseMessage = responseMessage;
                        objResponseBao.RecordCount = dsResponse.Tables[0].Rows.Count;
                        objResponseBao.responseObject = objBaoList;


                    }
                    else
                    {
                        // An empty result replaces the procedure's code and message, so even a
                        // save or delete that returns no rows reports code "0".
                        objResponseBao.responseMessage = "Record not exist in database";
                        objResponseBao.RecordCount = 0;
                        objResponseBao.responseCode = "0";

                    }


                }
            }

            catch (Exception ex)
            {
                StackTrace oStackTrace;
                oStackTrace = new StackTrace();
                // RecordCount is not reset here, unlike the catch in GetInchargeWiseReport.
                objResponseBao.responseCode = "0";
                objResponseBao.responseMessage = ex.Message;


            }



            return objResponseBao;
        }
    }
}
