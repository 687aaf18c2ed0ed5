/*
 * Saves and reads one staff member's monthly earning and deduction allowances through SQL Server
 * stored procedures, using a shared instance that is created lazily. Both methods read the
 * connection string from the "Setting" hashtable in ASP.NET application state, so they need a
 * current HttpContext. The write method sends the two allowance lists as table-valued parameters.
 * The read method turns two result sets back into typed lists. Each method returns a response
 * carrying the procedure's @Rcode and @Rmessage as strings, and any exception becomes code "0"
 * with the exception message instead of being thrown.
 */
using BusinessLayer.Salary.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;

namespace BusinessLayer.Salary.API
{
    public class StaffMonthlyAllowanace
    {
        #region --- Create Singleton Static Class Object---- - 

        private static StaffMonthlyAllowanace objStaffMonthlyAllowanace;
        /// <summary>
        /// Builds the instance on the first read and returns that same object on every later read,
        /// so all callers share it and its list properties.
        /// </summary>
        public static StaffMonthlyAllowanace _getInstance
        {
            get
            {
                if (objStaffMonthlyAllowanace == null)
                {
                    objStaffMonthlyAllowanace = new StaffMonthlyAllowanace();
                }
                return objStaffMonthlyAllowanace;
            }
        }

        #endregion

        #region --- Insert New Assign Monthly Salaries Of Staff--- - 

        /// <summary>
        /// Saves one month's allowances for a staff member in a single call to
        /// Salary.AssignMonthlySalaryToStaff. Only the two output parameters are read back, so on
        /// success RecordCount is 0 and responseObject is null.
        /// </summary>
        public ResponseStaffMonthlyAllowanaceBO AssignMonthlySalaryToStaff(StaffMonthlyAllowanaceBO objStaffMonthlyAllowanaceBO)
        {
            ResponseStaffMonthlyAllowanaceBO objResponse = null;
            try
            {
                Hashtable appSettings = new Hashtable();
                // If there is no current HTTP context or no "Setting" entry, this throws and the
                // catch returns code "0" with that message.
                appSettings = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string databaseFrom = (string)appSettings["ConnectionString"];
                CommandExecutor dbCon = new CommandExecutor(databaseFrom, true);

                // The columns get no type, so they default to string and the numbers are stored as
                // text. SQL Server matches a table-valued parameter to the procedure's table type
                // by column position, so the order of these Add calls must follow that type.
                DataTable dtEarning = new DataTable();
                dtEarning.Columns.Add("EarningAllowancesId");
                dtEarning.Columns.Add("EarningAllowancesFixAmount");
                dtEarning.Columns.Add("EarningAllowancesPercentage");

                DataTable dtDeduction = new DataTable();
                dtDeduction.Columns.Add("DeductionAllowancesId");
                dtDeduction.Columns.Add("EarningAllowancesFixAmount");
                dtDeduction.Columns.Add("EarningAllowancesPercentage");


                // A null list throws here and the method ends in the catch block. An empty list
                // sends an empty table, so the procedure receives no rows of that kind.
                foreach (var dr in objStaffMonthlyAllowanaceBO.EarningAllowancesList)
                {
                    dtEarning.Rows.Add(dr.EarningAllowancesId, dr.EarningAllowancesFixAmount, dr.EarningAllowancesPercentage);
                }

                // Each deduction item fills the three columns in the same order as the earning
                // table, with id first, then fixed amount, then percentage.
                foreach (var dr in objStaffMonthlyAllowanaceBO.DeductionAllowancesList)
                {
                    dtDeduction.Rows.Add(dr.DeductionAllowancesId, dr.DeductionAllowancesFixAmount, dr.DeductionAllowancesPercentage);
                }

                DataSet resultDataSet = new DataSet();
                string[] tableNames = { "AppSettingList" };
                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                cmdParms.Add("@BranchId", DbType.Int32, objStaffMonthlyAllowanaceBO.BranchId, ParameterDirection.Input);
                cmdParms.Add("@CreatedBy", DbType.Int32, objStaffMonthlyAllowanaceBO.CreatedBy, ParameterDirection.Input);
                cmdParms.Add("@StaffId", DbType.Int32, objStaffMonthlyAllowanaceBO.StaffId, ParameterDirection.Input);
                cmdParms.Add("@MonthId", DbType.Int32, objStaffMonthlyAllowanaceBO.MonthId, ParameterDirection.Input);
                cmdParms.Add("@MonthName", DbType.String, objStaffMonthlyAllowanaceBO.MonthName, ParameterDirection.Input);
                cmdParms.AddSQL("@EarningAllowancesList", SqlDbType.Structured, dtEarning, ParameterDirection.Input);
                cmdParms.AddSQL("@DeductionAllowancesList", SqlDbType.Structured, dtDeduction, ParameterDirection.Input);
                // The caller's IP address comes from the shared CommonMethods helper and is passed
                // to the procedure with the other inputs.
                cmdParms.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Both outputs are read back after the call and converted to strings, so an @Rcode
                // of 1 reaches the caller as "1".
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading any result set, so its outcome
                // is known only through @Rcode and @Rmessage.
                dbCon.ExecuteDBQuery(CommandType.StoredProcedure, "Salary.AssignMonthlySalaryToStaff", cmdParms);
                string rCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                objResponse = new ResponseStaffMonthlyAllowanaceBO();
                objResponse.RecordCount = 0;
                objResponse.responseCode = rCode;
                objResponse.responseMessage = rMessage;
                objResponse.responseObject = null;

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse = new ResponseStaffMonthlyAllowanaceBO();
                // The error is reported rather than rethrown: code "0" and the exception text,
                // with RecordCount left at its default.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

            }
            return objResponse;
        }
        #endregion

        #region --- Staff Earning and Deduction Objects List--- - 
        /// <summary>
        /// These lists live on the shared singleton and are replaced after every read. Each read
        /// fills its own lists, and its response holds those.
        /// </summary>
        public List<StaffEarningAllowancesList> objStaffEarningAllowancesList { get; set; }
        public List<StaffDeductionAllowancesList> objStaffDeductionAllowancesList { get; set; }
        #endregion
        #region --- Get Staff Monthly Salary Allowances By Month Id--- - 
        /// <summary>
        /// Reads the earning and deduction allowances saved for one branch, staff member and month.
        /// ExecuteDataSet fills resultDataSet under the names in tableNames. The code then reads by
        /// position, with Tables[0] as earnings and Tables[1] as deductions.
        /// </summary>
        public ResponseStaffMonthlyAllowanaceBO GetStaffSalaryAllownanceByMonthId(StaffMonthlyAllowanaceBO objStaffMonthlyAllowanaceBO)
        {
            ResponseStaffMonthlyAllowanaceBO objResponse = null;
            try
            {
                Hashtable appSettings = new Hashtable();
                appSettings = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string databaseFrom = (string)appSettings["ConnectionString"];
                CommandExecutor dbCon = new CommandExecutor(databaseFrom, true);
                DataSet resultDataSet = new DataSet();

                string[] tableNames = { "EarningList", "DeductionList" };
                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                cmdParms.Add("@BranchId", DbType.Int32, objStaffMonthlyAllowanaceBO.BranchId, ParameterDirection.Input);
                cmdParms.Add("@StaffId", DbType.Int32, objStaffMonthlyAllowanaceBO.StaffId, ParameterDirection.Input);
                cmdParms.Add("@MonthId", DbType.Int32, objStaffMonthlyAllowanaceBO.MonthId, ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                dbCon.ExecuteDataSet(CommandType.StoredProcedure, "Salary.GetStaffSalaryAllownanceByMonthId", resultDataSet, tableNames, cmdParms);
                string rCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                // New lists are made on each call. They go into the response and are also stored
                // on the shared instance.
                List<StaffEarningAllowancesList> objStaffEarningAllowancesList = new List<StaffEarningAllowancesList>();
                List<StaffDeductionAllowancesList> objStaffDeductionAllowancesList = new List<StaffDeductionAllowancesList>();
                if (resultDataSet != null)
                {
                    if (resultDataSet.Tables.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in resultDataSet.Tables[0].Rows)
                        {
                            // Each DBNull column becomes a default: 0 for ids, "" for text and 0.0
                            // for amounts. A row with a null EarningAllowancesPercentage therefore
                            // comes back with 0.0 instead of failing the conversion.
                            objStaffEarningAllowancesList.Add(new StaffEarningAllowancesList()
                            {
                                Id = Convert.ToInt32(dr["Id"] is DBNull ? 0 : dr["Id"]),
                                EarningAllowancesId = Convert.ToInt32(dr["EarningAllowancesId"] is DBNull ? 0 : dr["EarningAllowancesId"]),
                                AllowancesName = Convert.ToString(dr["AllowancesName"] is DBNull ? "" : dr["AllowancesName"]),
                                CreateDate = Convert.ToString(dr["CreateDate"] is DBNull ? "" : dr["CreateDate"]),
                                EarningAllowancesFixAmount = Convert.ToDouble(dr["EarningAllowancesFixAmount"] is DBNull ? 0.0 : dr["EarningAllowancesFixAmount"]),
                                EarningAllowancesPercentage = Convert.ToDouble(dr["EarningAllowancesPercentage"] is DBNull ? 0.0 : dr["EarningAllowancesPercentage"]),
                            });
                        }
                    }
                    if (resultDataSet.Tables.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in resultDataSet.Tables[1].Rows)
                        {
                            // Deduction rows use the same null defaults, read from the
                            // Deduction-named columns.
                            objStaffDeductionAllowancesList.Add(new StaffDeductionAllowancesList()
                            {
                                Id = Convert.ToInt32(dr["Id"] is DBNull ? 0 : dr["Id"]),
                                DeductionAllowancesId = Convert.ToInt32(dr["DeductionAllowancesId"] is DBNull ? 0 : dr["DeductionAllowancesId"]),
                                AllowancesName = Convert.ToString(dr["AllowancesName"] is DBNull ? "" : dr["AllowancesName"]),
                                CreateDate = Convert.ToString(dr["CreateDate"] is DBNull ? "" : dr["CreateDate"]),
                                DeductionAllowancesFixAmount = Convert.ToDouble(dr["DeductionAllowancesFixAmount"] is DBNull ? 0.0 : dr["DeductionAllowancesFixAmount"]),
                                DeductionAllowancesPercentage = Convert.ToDouble(dr["DeductionAllowancesPercentage"] is DBNull ? 0.0 : dr["DeductionAllowancesPercentage"]),
                            });
                        }
                    }
                    objResponse = new ResponseStaffMonthlyAllowanaceBO();
                    List<StaffMonthlyAllowanaceBO> responseObject = new List<StaffMonthlyAllowanaceBO>();
                    // The response always holds exactly one StaffMonthlyAllowanaceBO carrying both
                    // lists, even when both are empty.
                    responseObject.Add(new StaffMonthlyAllowanaceBO() { StaffEarningAllowancesList = objStaffEarningAllowancesList, StaffDeductionAllowancesList = objStaffDeductionAllowancesList });
                    this.objStaffEarningAllowancesList = objStaffEarningAllowancesList;
                    this.objStaffDeductionAllowancesList = objStaffDeductionAllowancesList;
                    // RecordCount is the total of both result sets. For example, 3 earning rows
                    // and 2 deduction rows give 5.
                    objResponse.RecordCount = (resultDataSet.Tables[0].Rows.Count + resultDataSet.Tables[1].Rows.Count);
                    // The code and message come straight from the procedure's outputs, so an empty
                    // result still carries whatever the procedure set.
                    objResponse.responseCode = rCode;
                    objResponse.responseMessage = rMessage;
                    objResponse.responseObject = responseObject;
                }
                else
                {
                    objResponse = new ResponseStaffMonthlyAllowanaceBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "No record exist";
                    objResponse.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponse = new ResponseStaffMonthlyAllowanaceBO();
                // Code "0" plus the exception text, and responseObject is null, the same shape as
                // the write method's failure response.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

            }
            return objResponse;
        }
        #endregion
    }
}
