/*
 * Saves, updates, lists or deletes income/expense heads through Fee.AddUpdateGetIncomeExpenseHead,
 * and offers two ways to call it. SaveUpdateGetIncomeExpenseHead picks parameters by Action, takes
 * them from the last item of the request list, converts IsActive to 1 or 0, and maps the returned
 * rows into typed IncomeExpenseHeadList objects. SaveUpdateGetIncomeExpenseHeadupgrade instead
 * sends one parameter set built from the first item, turns blank strings into NULL, passes
 * IsActive through as text, and returns the rows as one JSON string. Both methods read the
 * connection string from the current request's application settings and turn exceptions raised
 * inside their try blocks into a code "0" response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;
namespace BusinessLayer.GALMEVIO.API
{
    public class IncomeExpenseHead
    {
        /// <summary>
        /// This is null until _getInstance is first read; after that every caller shares this one
        /// object.
        /// </summary>
        private static IncomeExpenseHead incomeExpenseHead;
        public static IncomeExpenseHead _getInstance
        {
            get
            {
                if (incomeExpenseHead == null)
                {
                    incomeExpenseHead = new IncomeExpenseHead();
                }
                return incomeExpenseHead;
            }
        }

        /// <summary>
        /// Blank input becomes NULL for the database: null, "" and "   " give DBNull.Value, while
        /// "Rent" is returned unchanged.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return !string.IsNullOrWhiteSpace(value) ? value : DBNull.Value;
        }

        /// <summary>
        /// Unwraps a nullable int for a parameter: null gives 0 (or the supplied default) and 7
        /// gives 7. The result is boxed as object.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }
        /// <summary>
        /// This property is shared on the singleton. The first method below declares a local with
        /// the same name, so only the upgrade method assigns this property.
        /// </summary>
        public List<IncomeExpenseHeadList> objIncomeExpenseHeadList { get; set; }
        public ResponseIncomeExpenseHeadBO SaveUpdateGetIncomeExpenseHead(IncomeExpenseHeadBO objIncomeExpenseHeadBO)
        {
          
            ResponseIncomeExpenseHeadBO objResponseBao = new ResponseIncomeExpenseHeadBO();
            try
            {
                DataSet dsResponse = new DataSet();
                DataTable dtResponse = new DataTable();
                Hashtable _htstng = new Hashtable();
                _htstng = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(_htstng["ConnectionString"]), true);
                DataSet ds = new DataSet();
                SpParameters objpara = new SpParameters(RdbmsType.SqlServer);
                objpara.Add("@Action", DbType.String, objIncomeExpenseHeadBO.Action, ParameterDirection.Input);
                string HeadName = "";
                string IsActive = "";
                int BranchId = 0;
                int ModeId = 0;
                int CategoryId = 0;
                int HeadId = 0;
                int CreatedBy = 0;
                // The defaults of 0 and "" are sent when the list is empty. A null list or a null
                // Action throws and is reported through the catch.
                if (objIncomeExpenseHeadBO.Action.ToLower() == "save")
                {
                    foreach (IncomeExpenseHeadList incomeExpenseCategoryList in objIncomeExpenseHeadBO.incomeExpenseHeadList)
                    {
                        BranchId = incomeExpenseCategoryList.BranchId;
                        ModeId = incomeExpenseCategoryList.ModeId;
                        CategoryId = incomeExpenseCategoryList.CategoryId;
                        HeadId = incomeExpenseCategoryList.HeadId;
                        HeadName = incomeExpenseCategoryList.HeadName;
                        IsActive = incomeExpenseCategoryList.IsActive;
                        CreatedBy = incomeExpenseCategoryList.CreatedBy;
                    }
                    objpara.Add("@ModeId", DbType.Int32, ModeId, ParameterDirection.Input);
                    objpara.Add("@CategoryId", DbType.Int32, CategoryId, ParameterDirection.Input);
                    // A new head has no id yet, so @HeadId is sent as NULL, while ModeId and
                    // CategoryId come from the item.
                    objpara.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objpara.Add("@HeadName", DbType.String, HeadName, ParameterDirection.Input);
                    objpara.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Only "active", in any letter case, maps to 1; anything else, including "",
                    // maps to 0, and null throws.
                    if (IsActive.ToLower() == "active")
                    { objpara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input); }
                    else
                    { objpara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input); }
                    objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseHeadBO.Action.ToLower() == "update")
                {
                    // This loop does not read ModeId or CategoryId, so both are sent as 0 below.
                    foreach (IncomeExpenseHeadList incomeExpenseCategoryList in objIncomeExpenseHeadBO.incomeExpenseHeadList)
                    {
                        HeadName = incomeExpenseCategoryList.HeadName;
                        BranchId = incomeExpenseCategoryList.BranchId;
                        IsActive = incomeExpenseCategoryList.IsActive;
                        CreatedBy = incomeExpenseCategoryList.CreatedBy;
                        HeadId = incomeExpenseCategoryList.HeadId;
                    }

                    objpara.Add("@ModeId", DbType.Int32, ModeId, ParameterDirection.Input);
                    objpara.Add("@CategoryId", DbType.Int32, CategoryId, ParameterDirection.Input);
                    objpara.Add("@HeadId", DbType.Int32, HeadId, ParameterDirection.Input);
                    objpara.Add("@HeadName", DbType.String, HeadName, ParameterDirection.Input);
                    objpara.Add("@BranchId", DbType.String, BranchId, ParameterDirection.Input);
                    objpara.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    { objpara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input); }
                    else
                    { objpara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input); }

                    objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objIncomeExpenseHeadBO.Action.ToLower() == "get")
                {
                    // Only BranchId is read here. CategoryId is never assigned in this branch, so
                    // it is sent as 0, while the other inputs go as NULL.
                    foreach (IncomeExpenseHeadList incomeExpenseCategoryList in objIncomeExpenseHeadBO.incomeExpenseHeadList)
                    {
                        BranchId = incomeExpenseCategoryList.BranchId;
                    }



                    objpara.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@CategoryId", DbType.Int32, CategoryId, ParameterDirection.Input);
                    objpara.Add("@HeadId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@HeadName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objpara.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objIncomeExpenseHeadBO.Action.ToLower() == "delete")
                {
                    // Delete takes BranchId and HeadId from the last item; every other input is
                    // sent as NULL.
                    foreach (IncomeExpenseHeadList incomeExpenseCategoryList in objIncomeExpenseHeadBO.incomeExpenseHeadList)
                    {
                        BranchId = incomeExpenseCategoryList.BranchId;
                        HeadId = incomeExpenseCategoryList.HeadId;

                    }
                    objpara.Add("@ModeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@HeadId", DbType.Int32, HeadId, ParameterDirection.Input);
                    objpara.Add("@HeadName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objpara.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objpara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objpara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Each of the four branches adds the same eight inputs after @Action, so the
                // procedure gets one parameter shape whichever of them ran. Rows are read below by
                // index, not by the "Fee Group" label.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetIncomeExpenseHead", dsResponse, new string[] { "Fee Group" }, objpara);
                string responseCode = Convert.ToString(objpara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objpara.GetOutputParamValue("@Rmessage"));
                // This local hides the property with the same name, so this method leaves the
                // shared property unchanged.
                List<IncomeExpenseHeadList> objIncomeExpenseHeadList = new List<IncomeExpenseHeadList>();
                if (dsResponse != null)
                {
                    // A missing result set makes Tables[0] throw, which the catch reports as code
                    // "0".
                    if (dsResponse.Tables[0].Rows.Count > 0)
                    {
                        //Convert DataTable to List Here
                        foreach (DataRow objDataRow in dsResponse.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull in any of the five int columns,
                            // sending the call to the catch; the string columns turn DBNull into
                            // "".
                            objIncomeExpenseHeadList.Add(new IncomeExpenseHeadList { BranchId = Convert.ToInt32(objDataRow["BranchId"]), CategoryId = Convert.ToInt32(objDataRow["CategoryId"]), ModeId = Convert.ToInt32(objDataRow["ModeId"]), HeadId = Convert.ToInt32(objDataRow["HeadId"]), HeadName = Convert.ToString(objDataRow["HeadName"]), CreatedBy = Convert.ToInt32(objDataRow["CreatedBy"]), IsActive = Convert.ToString(objDataRow["IsActive"]), CreatedOn = Convert.ToString(objDataRow["CreatedOn"]) });
                        }

                        List<IncomeExpenseHeadBO> objBaoList = new List<IncomeExpenseHeadBO>();
                        objBaoList.Add(new IncomeExpenseHeadBO { incomeExpenseHeadList = objIncomeExpenseHeadList  });

                        objResponseBao.responseCode = responseCode;
                        objResponseBao.responseMessage = responseMessage;
                        objResponseBao.RecordCount = dsResponse.Tables[0].Rows.Count;
                        objResponseBao.responseObject = objBaoList;


                    }
                    else
                    {
                        // Zero rows replace the procedure's code and message, so any action that
                        // returns no rows reports code "0".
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
                // RecordCount and responseObject are not set here.
                objResponseBao.responseCode = "0";
                objResponseBao.responseMessage = ex.Message;


            }



            return objResponseBao;
        }



        /// <summary>
        /// Unlike the method above, this builds one parameter set for every Action, takes it from
        /// the first list item, and returns the rows as a JSON string in DatalistString.
        /// </summary>
        public ResponseIncomeExpenseHeadBO SaveUpdateGetIncomeExpenseHeadupgrade(IncomeExpenseHeadBO objIncomeExpenseHeadBO)
        {
            ResponseIncomeExpenseHeadBO objResponseBao = new ResponseIncomeExpenseHeadBO();

            // Only the first item is used; a null or empty list falls back to a new
            // IncomeExpenseHeadList, so its property defaults are sent. For items with HeadId 2
            // and then 9, this method sends 2, where the method above sends 9.
            var incomeExpenseHeadList = objIncomeExpenseHeadBO.incomeExpenseHeadList?.FirstOrDefault() ?? new IncomeExpenseHeadList();
            try
            {
                string strjson = string.Empty;
                DataSet dsResponse = new DataSet();
                DataTable dtResponse = new DataTable();
                Hashtable _htstng = new Hashtable();
                _htstng = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(_htstng["ConnectionString"]), true);
                DataSet ds = new DataSet();
                SpParameters objpara = new SpParameters(RdbmsType.SqlServer);
                objpara.Add("@Action", DbType.String, objIncomeExpenseHeadBO.Action, ParameterDirection.Input);

                // BranchId is passed as it is, while the other ids go through GetIntOrDefault.
                objpara.Add("@BranchId", DbType.Int32, incomeExpenseHeadList.BranchId, ParameterDirection.Input);
                objpara.Add("@ModeId", DbType.Int32, GetIntOrDefault(incomeExpenseHeadList.ModeId), ParameterDirection.Input);
                objpara.Add("@CategoryId", DbType.Int32, GetIntOrDefault(incomeExpenseHeadList.CategoryId), ParameterDirection.Input);
                objpara.Add("@HeadId", DbType.Int32, GetIntOrDefault(incomeExpenseHeadList.HeadId), ParameterDirection.Input);
                objpara.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(incomeExpenseHeadList.CreatedBy), ParameterDirection.Input);

                // A blank HeadName or IsActive reaches the procedure as NULL.
                objpara.Add("@HeadName", DbType.String, GetStringOrDbNull(incomeExpenseHeadList.HeadName), ParameterDirection.Input);
                // IsActive is sent as text, such as "Active", not as the 1 or 0 the method above
                // sends.
                objpara.Add("@IsActive", DbType.String, GetStringOrDbNull(incomeExpenseHeadList.IsActive), ParameterDirection.Input);





                objpara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                objpara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objpara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetIncomeExpenseHead", dsResponse, new string[] { "Fee Group" }, objpara);
                string responseCode = Convert.ToString(objpara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objpara.GetOutputParamValue("@Rmessage"));
                // This assigns the shared property a new empty list; the method adds nothing to
                // it.
                objIncomeExpenseHeadList = new List<IncomeExpenseHeadList>();
                if (dsResponse != null)
                {
                    if (dsResponse.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft writes the table as an array with one object per row keyed by
                        // column name, such as [{"HeadId":4,"HeadName":"Rent"}]. Because nothing
                        // is mapped by hand, column changes in the procedure pass straight through
                        // to callers.
                        strjson = JsonConvert.SerializeObject(dsResponse.Tables[0]);

                        List<IncomeExpenseHeadBO> objBaoList = new List<IncomeExpenseHeadBO>();
                        objBaoList.Add(new IncomeExpenseHeadBO { DatalistString = strjson.ToString(), });

                        objResponseBao.responseCode = responseCode;
                        objResponseBao.responseMessage = responseMessage;
                        objResponseBao.RecordCount = dsResponse.Tables[0].Rows.Count;
                        objResponseBao.responseObject = objBaoList;


                    }
                    else
                    {
                        // As in the method above, zero rows override the procedure's code and
                        // message with code "0".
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
                // RecordCount and responseObject are not set here.
                objResponseBao.responseCode = "0";
                objResponseBao.responseMessage = ex.Message;


            }



            return objResponseBao;
        }

    }
}
