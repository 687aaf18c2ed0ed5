/*
 * Posts and reads staff salary payments through two Salary-schema stored procedures and wraps the
 * outcome in ResponseSalaryPaidMasterBO. Both methods read the connection string from the
 * "Setting" hashtable in HttpContext application state, bind parameters with SpParameters and run
 * them through CommandExecutor. CreateStaffSalary sends one staff member's monthly payment:
 * amounts, attendance counts and a reformatted paid date. It returns only the procedure's @Rcode
 * and @Rmessage. GetStaffSalary takes a branch, staff and month, reads three result sets (salary
 * rows, earning components, deduction components) into typed lists and returns them in a single
 * SalaryPaidMasterBO with a combined row count. Every exception comes back as code "0" with its
 * message.
 */
using BusinessLayer.Salary.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Salary.API
{
    public class SalaryPaidMaster
    {

        #region Singleton Instance
        private static SalaryPaidMaster objectSalaryPaidMaster = null;

        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards, so every
        /// caller works on one SalaryPaidMaster.
        /// </summary>
        public static SalaryPaidMaster _getInstance
        {
            get
            {
                if (objectSalaryPaidMaster == null)
                    objectSalaryPaidMaster = new SalaryPaidMaster();
                return objectSalaryPaidMaster;
            }
        }
        #endregion

        #region CreateStaffSalary
        /// <summary>
        /// Records one salary payment through Salary.CreateStaffSalary. The response carries only
        /// the procedure's code and message, and responseObject is null on every path.
        /// </summary>
        public ResponseSalaryPaidMasterBO CreateStaffSalary(SalaryPaidMasterBO objSalaryPaidMasterBO)
        {
            ResponseSalaryPaidMasterBO objResponseSalaryPaidMasterBO = null;
            try
            {
                // The empty Hashtable is replaced at once by application state. A missing
                // "Setting" entry leaves Settings null, and indexing it throws into the catch.
                Hashtable Settings = new Hashtable();
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];


                CommandExecutor cmdExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);


                DataSet dataSet = new DataSet();
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);



                // No amount is derived or checked in this method. Each value from the business
                // object goes to the procedure as given, with the money fields typed as Double.
                spParameters.Add("@Remarks", DbType.String, objSalaryPaidMasterBO.Remarks, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objSalaryPaidMasterBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objSalaryPaidMasterBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objSalaryPaidMasterBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@MonthName", DbType.String, objSalaryPaidMasterBO.MonthName, ParameterDirection.Input);
                spParameters.Add("@MonthId", DbType.Int32, objSalaryPaidMasterBO.MonthId, ParameterDirection.Input);
                spParameters.Add("@TotalEarningAllowancesAmount", DbType.Double, objSalaryPaidMasterBO.TotalEarningAllowancesAmount, ParameterDirection.Input);
                spParameters.Add("@TotalDeductionAllowancesAmount", DbType.Double, objSalaryPaidMasterBO.TotalDeductionAllowancesAmount, ParameterDirection.Input);
                spParameters.Add("@SecurityPercentage", DbType.Double, objSalaryPaidMasterBO.SecurityPercentage, ParameterDirection.Input);
                spParameters.Add("@SecurityAmount", DbType.Double, objSalaryPaidMasterBO.SecurityAmount, ParameterDirection.Input);
                spParameters.Add("@SecurityAmountReturn", DbType.Double, objSalaryPaidMasterBO.SecurityAmountReturn, ParameterDirection.Input);
                spParameters.Add("@OverTimeAmount", DbType.Double, objSalaryPaidMasterBO.OverTimeAmount, ParameterDirection.Input);
                spParameters.Add("@AdvanceGiven", DbType.Double, objSalaryPaidMasterBO.AdvanceGiven, ParameterDirection.Input);
                spParameters.Add("@AdvanceReturn", DbType.Double, objSalaryPaidMasterBO.AdvanceReturn, ParameterDirection.Input);
                spParameters.Add("@Fine", DbType.Double, objSalaryPaidMasterBO.Fine, ParameterDirection.Input);
                spParameters.Add("@TotalPaidSalaryAmount", DbType.Double, objSalaryPaidMasterBO.TotalPaidSalaryAmount, ParameterDirection.Input);
                spParameters.Add("@TotalDeductionAmount", DbType.Double, objSalaryPaidMasterBO.TotalDeductionAmount, ParameterDirection.Input);
                spParameters.Add("@PaidAmount", DbType.Double, objSalaryPaidMasterBO.PaidAmount, ParameterDirection.Input);
                spParameters.Add("@Balance", DbType.Double, objSalaryPaidMasterBO.Balance, ParameterDirection.Input);
        
                spParameters.Add("@PaidType", DbType.String, objSalaryPaidMasterBO.PaidType, ParameterDirection.Input);
                // Attendance and overtime figures are sent as Int32, so the caller's values must
                // fit that type.
                spParameters.Add("@TotalAttendance", DbType.Int32, objSalaryPaidMasterBO.TotalAttendance, ParameterDirection.Input);
                spParameters.Add("@TotalPersent", DbType.Int32, objSalaryPaidMasterBO.TotalPersent, ParameterDirection.Input);
                spParameters.Add("@TotalAbsent", DbType.Int32, objSalaryPaidMasterBO.TotalAbsent, ParameterDirection.Input);
                spParameters.Add("@TotalHalfDay", DbType.Int32, objSalaryPaidMasterBO.TotalHalfDay, ParameterDirection.Input);
                spParameters.Add("@TotalOverTimeHours", DbType.Int32, objSalaryPaidMasterBO.TotalOverTimeHours, ParameterDirection.Input);

                // PaidDate must be day-month-year text with dashes. It is parsed with the
                // invariant culture and sent as year-month-day text. A different format throws
                // FormatException here, before anything reaches the database.
                var PaidDate = DateTime.ParseExact(objSalaryPaidMasterBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spParameters.Add("@PaidDate", DbType.String, PaidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(),ParameterDirection.Input);
                // The procedure writes its result code and message into these outputs, which are
                // read back after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery expects no result set, so the output parameters are the only
                // feedback from the procedure.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Salary.CreateStaffSalary", spParameters);

                // Convert.ToString maps null or DBNull to "", so an unset output gives an empty
                // responseCode rather than an exception.
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));

                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                objResponseSalaryPaidMasterBO = new ResponseSalaryPaidMasterBO();

                objResponseSalaryPaidMasterBO.responseCode = rcode;

                objResponseSalaryPaidMasterBO.responseMessage = rmessage;

                objResponseSalaryPaidMasterBO.responseObject = null;


            }
            catch (Exception ex)
            {
                // Any failure, from missing settings to a database error, returns code "0" with
                // the exception message and no data.
                objResponseSalaryPaidMasterBO = new ResponseSalaryPaidMasterBO();

                objResponseSalaryPaidMasterBO.responseCode = "0";

                objResponseSalaryPaidMasterBO.responseMessage = ex.Message;

                objResponseSalaryPaidMasterBO.responseObject = null;
                return objResponseSalaryPaidMasterBO;
            }
            return objResponseSalaryPaidMasterBO;
        }
        #endregion

        /// <summary>
        /// These lists live on the shared singleton, so concurrent GetStaffSalary calls overwrite
        /// them. Each call fills its own lists, and its response holds those.
        /// </summary>
        public List<SalaryReport> objSalaryReport { get; set; }
        public List<EarningCpmponent> objEarningCpmponent { get; set; }
        public List<DeductionCpmponent> objDeductionCpmponent { get; set; }


        /// <summary>
        /// Reads one staff member's salary for a month as three lists: summary rows, earning
        /// components and deduction components. It returns them in one SalaryPaidMasterBO together
        /// with the total row count.
        /// </summary>
        public ResponseSalaryPaidMasterBO GetStaffSalary(SalaryPaidMasterBO objSalaryPaidMasterBO)
        {
            ResponseSalaryPaidMasterBO objResponseSalaryPaidMasterBO = null;
            try
            {

                Hashtable Settings = new Hashtable();
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);


                DataSet dataSet = new DataSet();
                // ExecuteDataSet gives these names to the result sets in order. The code below
                // reads tables by index 0, 1 and 2, so the procedure must return salary, earning
                // and deduction sets in exactly that order.
                string[] dataSetTableName = {"StaffSalaryList","EarningList", "DeductionList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                           

                // Only branch, staff and month filter the query. No date or session is sent.
                spParameters.Add("@BranchId", DbType.Int32, objSalaryPaidMasterBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objSalaryPaidMasterBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@MonthId", DbType.Int32, objSalaryPaidMasterBO.MonthId, ParameterDirection.Input);
              
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // One round trip fills all three tables and the @Rcode and @Rmessage outputs.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Salary.GetStaffSalary", dataSet, dataSetTableName, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));

                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                var objSalaryReport = new List<SalaryReport>();
                var objEarningCpmponent = new List<EarningCpmponent>();
                var objDeductionCpmponent = new List<DeductionCpmponent>();
                this.objSalaryReport = objSalaryReport;
                this.objEarningCpmponent = objEarningCpmponent;
                this.objDeductionCpmponent = objDeductionCpmponent;
                if (dataSet != null)

                {
                    // Only Tables.Count > 0 is checked before indexing tables 0, 1 and 2. If the
                    // procedure returns fewer than three sets, the higher index throws and the
                    // catch returns code "0".
                    if (dataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Every money, attendance and date field is kept as text through
                            // Convert.ToString, so DBNull becomes "" and no numeric formatting is
                            // applied in this layer.
                            objSalaryReport.Add(new SalaryReport
                            {
                                BranchId = Convert.ToInt32(dr["Id"] is DBNull ? 0 : dr["BranchId"]),
                                Id = Convert.ToInt32(dr["Id"] is DBNull ? 0 : dr["Id"]),
                                StaffId = Convert.ToInt32(dr["Id"] is DBNull ? 0 : dr["StaffId"]),
                                MonthId = Convert.ToInt32(dr["Id"] is DBNull ? 0 : dr["MonthId"]),
                                MonthName = Convert.ToString(dr["MonthName"]),
                                TotalEarningAllowancesAmount = Convert.ToString(dr["TotalEarningAllowancesAmount"]),
                                TotalDeductionAllowancesAmount = Convert.ToString(dr["TotalDeductionAllowancesAmount"]),
                                SecurityPercentage = Convert.ToString(dr["SecurityPercentage"]),
                                SecurityAmount = Convert.ToString(dr["SecurityAmount"]),
                                SecurityAmountReturn = Convert.ToString(dr["SecurityAmountReturn"]),
                                OverTimeAmount = Convert.ToString(dr["OverTimeAmount"]),
                                AdvanceGiven = Convert.ToString(dr["AdvanceGiven"]),
                                AdvanceReturn = Convert.ToString(dr["AdvanceReturn"]),
                                Fine = Convert.ToString(dr["Fine"]),
                                TotalPaidSalaryAmount = Convert.ToString(dr["TotalPaidSalaryAmount"]),
                                TotalDeductionAmount = Convert.ToString(dr["TotalDeductionAmount"]),
                                PaidAmount = Convert.ToString(dr["PaidAmount"]),
                                Balance = Convert.ToString(dr["Balance"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaidType = Convert.ToString(dr["PaidType"]),
                                TotalAttendance = Convert.ToString(dr["TotalAttendance"]),
                                TotalPersent = Convert.ToString(dr["TotalPersent"]),
                                TotalAbsent = Convert.ToString(dr["TotalAbsent"]),
                                TotalHalfDay = Convert.ToString(dr["TotalHalfDay"]),
                                TotalOverTimeHours = Convert.ToString(dr["TotalOverTimeHours"]),                             
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                BankDetail = Convert.ToString(dr["BankDetail"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddress = Convert.ToString(dr["BranchAddress"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                BranchMobileNo = Convert.ToString(dr["BranchMobileNo"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                DOJ = Convert.ToString(dr["DOJ"]),
                            });
                        }
                    }

                    if (dataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[1].Rows)
                        {
                            // BranchId falls back to 0 when it is DBNull. StaffId, MonthId,
                            // SalaryRecieptNo and EarningAllowancesId use Convert.ToInt32 directly
                            // and throw on DBNull, which ends the call with code "0".
                            objEarningCpmponent.Add(new EarningCpmponent
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"] is DBNull ? 0 : dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                MonthId = Convert.ToInt32(dr["MonthId"]),
                                SalaryRecieptNo = Convert.ToInt32(dr["SalaryRecieptNo"]),
                                MonthName = Convert.ToString(dr["MonthName"]),
                                EarningAllowance = Convert.ToString(dr["EarningAllowance"]),
                                EarningAllowancesId = Convert.ToInt32(dr["EarningAllowancesId"]),
                                EarningAllowancesFixAmount = Convert.ToString(dr["EarningAllowancesFixAmount"]),
                                EarningAllowancesPercentage = Convert.ToString(dr["EarningAllowancesPercentage"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });
                        }
                    }

                    if (dataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[2].Rows)
                        {
                            // Follows the same null rules as the earning rows. Only BranchId
                            // tolerates DBNull, and the other integer columns throw if null.
                            objDeductionCpmponent.Add(new DeductionCpmponent
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"] is DBNull ? 0 : dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                MonthId = Convert.ToInt32(dr["MonthId"]),
                                SalaryRecieptNo = Convert.ToInt32(dr["SalaryRecieptNo"]),
                                MonthName = Convert.ToString(dr["MonthName"]),
                                DeductionAllowance = Convert.ToString(dr["DeductionAllowance"]),
                                DeductionAllowancesId = Convert.ToInt32(dr["DeductionAllowancesId"]),
                                DeductionAllowancesFixAmount = Convert.ToString(dr["DeductionAllowancesFixAmount"]),
                                DeductionAllowancesPercentage = Convert.ToString(dr["DeductionAllowancesPercentage"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });
                        }
                    }


                    objResponseSalaryPaidMasterBO = new ResponseSalaryPaidMasterBO();

                    // Wraps all three lists in a single SalaryPaidMasterBO, so responseObject
                    // always holds one element on success, even when every list is empty.
                    var DataList = new List<SalaryPaidMasterBO>();
                    DataList.Add(new SalaryPaidMasterBO
                    {
                        SalaryReport = objSalaryReport,
                        EarningCpmponent = objEarningCpmponent,
                        DeductionCpmponent = objDeductionCpmponent,
                    });
                    // Counts rows across all three tables. One salary row, four earning rows and
                    // two deduction rows give RecordCount 7.
                    objResponseSalaryPaidMasterBO.RecordCount = dataSet.Tables[0].Rows.Count + dataSet.Tables[1].Rows.Count + dataSet.Tables[2].Rows.Count;
                    // The procedure's own code and message are passed through unchanged, so
                    // success or failure is decided by the procedure, not by the row count.
                    objResponseSalaryPaidMasterBO.responseCode = rcode;
                    objResponseSalaryPaidMasterBO.responseMessage = rmessage;
                    objResponseSalaryPaidMasterBO.responseObject = DataList;
                }
                else
                {
                    objResponseSalaryPaidMasterBO = new ResponseSalaryPaidMasterBO();
                    objResponseSalaryPaidMasterBO.responseCode = "0";
                    objResponseSalaryPaidMasterBO.responseMessage = "No record exist";
                    objResponseSalaryPaidMasterBO.responseObject = null;
                }
                
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // Builds a new response on failure, which drops any data gathered before the
                // exception.
                objResponseSalaryPaidMasterBO = new ResponseSalaryPaidMasterBO();

                objResponseSalaryPaidMasterBO.responseCode = "0";

                objResponseSalaryPaidMasterBO.responseMessage = ex.Message;

                objResponseSalaryPaidMasterBO.responseObject = null;
            }
            // The catch does not return early here, so both the success path and the failure path
            // leave through this single return.
            return objResponseSalaryPaidMasterBO;
        }

    }

   
}
