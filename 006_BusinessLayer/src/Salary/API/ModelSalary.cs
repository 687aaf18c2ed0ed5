/*
 * Calls two salary stored procedures and turns their output into ResponseModelSalaryBO objects.
 * Both methods read the connection string from the "Setting" hashtable in HttpContext application
 * state, bind parameters through SpParameters and run them with CommandExecutor.
 * SaveModelStaffSalary packs a month list and per-staff salary rows into two DataTables and sends
 * them as table-valued parameters. GetUpdateSaveContractRenewalAPI picks its parameter set from
 * Action and maps the returned rows to StaffContractList objects. Both copy the procedure's @Rcode
 * and @Rmessage outputs into the response, and both catch every exception and return code "0" with
 * the exception message, so callers get a response instead of a throw.
 */
using BusinessLayer.Salary.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Salary.API
{
    public class ModelSalary
    {

        #region Singleton Instance
        private static ModelSalary objModelSalary = null;

        /// <summary>
        /// Builds the instance on first access and returns that same object on every later access,
        /// so all callers share it and any property set on it.
        /// </summary>
        public static ModelSalary _getInstance
        {
            get
            {
                if (objModelSalary == null)
                    objModelSalary = new ModelSalary();
                return objModelSalary;
            }
        }
        #endregion

        #region SaveModelStaffSalary
        /// <summary>
        /// Sends one batch of month ids and staff salary rows to Salary.SaveModelStaffSalary and
        /// reports only the procedure's outputs; responseObject is null on every path.
        /// </summary>
        public ResponseModelSalaryBO SaveModelStaffSalary(ModelSalaryBO objModelSalaryBO)
        {
            ResponseModelSalaryBO objResponseModelSalaryBO = null;
            try
            {

                // Columns added by name alone are string-typed, and Rows.Add fills them by
                // position. A table-valued parameter is matched to the server table type by column
                // order, so IndexNo must stay before MonthId.
                DataTable dt = new DataTable();

                dt.Columns.Add("IndexNo");
                dt.Columns.Add("MonthId");

                // The column order here must match the argument order of the Rows.Add call below
                // and the server-side table type. Each value is stored as text and left to the
                // server to convert.
                DataTable dt1 = new DataTable();

                dt1.Columns.Add("StaffId");
                dt1.Columns.Add("PFNo");
                dt1.Columns.Add("ESINo");
                dt1.Columns.Add("PAN");
                dt1.Columns.Add("NameOfEmployee");
                dt1.Columns.Add("EmpId");
                dt1.Columns.Add("LOP");
                dt1.Columns.Add("Rate");
                dt1.Columns.Add("Period");
                dt1.Columns.Add("BasicPay");
                dt1.Columns.Add("GradePay");
                dt1.Columns.Add("DA");
                dt1.Columns.Add("HRA");
                dt1.Columns.Add("MedicalAll");
                dt1.Columns.Add("GrossSalary");
                dt1.Columns.Add("ProvidentFund");
                dt1.Columns.Add("ESI");
                dt1.Columns.Add("PFRull");
                dt1.Columns.Add("Advance");
                dt1.Columns.Add("IncomeTax");
                dt1.Columns.Add("OtherAllownce");
                dt1.Columns.Add("CoronaFund");
                dt1.Columns.Add("TotalDeduction");
                dt1.Columns.Add("NetSalary");
                dt1.Columns.Add("UAN");
                dt1.Columns.Add("Remarks");

                // Numbers the months in list order starting at 1. For MonthIdList holding month
                // ids 4, 5, 6 the rows are (1,4), (2,5), (3,6).
                int IndexNo = 1;

                // An empty list sends an empty table. A null MonthIdList or SalaryStaffList throws
                // NullReferenceException, which the catch below returns as code "0".
                foreach (var v in objModelSalaryBO.MonthIdList)
                {
                    dt.Rows.Add(IndexNo, v.MonthId);
                    IndexNo++;
                }

                foreach (var v in objModelSalaryBO.SalaryStaffList)
                {
                    dt1.Rows.Add(v.StaffId, v.PFNo, v.ESINo, v.PAN, v.NameOfEmployee, v.EmpId, v.LOP, v.Rate, v.Period, v.BasicPay, v.GradePay, v.DA, v.HRA, v.MedicalAll, v.GrossSalary, v.ProvidentFund, v.ESI, v.PFRull, v.Advance, v.IncomeTax, v.OtherAllownce, v.CoronaFund, v.TotalDeduction, v.NetSalary, v.UAN, v.Remarks);                   
                }

                Hashtable Settings = new Hashtable();
                // Replaces the empty Hashtable created just above. If the "Setting" key is
                // missing, Settings is null and the next line throws into the catch.
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];


                CommandExecutor cmdExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);


                DataSet dataSet = new DataSet();
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);


                spParameters.Add("@BranchId", DbType.Int32, objModelSalaryBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objModelSalaryBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@Session", DbType.String, objModelSalaryBO.Session, ParameterDirection.Input);
                // SqlDbType.Structured sends the DataTable as a table-valued parameter instead of
                // a scalar value.
                spParameters.AddSQL("@Month", SqlDbType.Structured, dt, ParameterDirection.Input);
                spParameters.AddSQL("@StaffSalaryList", SqlDbType.Structured, dt1, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(),ParameterDirection.Input);
                // Output parameters start at 0 and an empty string. The procedure sets their final
                // values, which are read back after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery returns no result set here, so the procedure's output parameters
                // are the only result.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Salary.SaveModelStaffSalary", spParameters);

                // Convert.ToString turns null or DBNull into an empty string, so a missing output
                // code gives responseCode "" rather than an exception.
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));

                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                objResponseModelSalaryBO = new ResponseModelSalaryBO();

                objResponseModelSalaryBO.responseCode = rcode;

                objResponseModelSalaryBO.responseMessage = rmessage;

                objResponseModelSalaryBO.responseObject = null;


            }
            catch (Exception ex)
            {
                // Any failure, including bad settings, null lists or a database error, gives code
                // "0" with the exception text as the message.
                objResponseModelSalaryBO = new ResponseModelSalaryBO();

                objResponseModelSalaryBO.responseCode = "0";

                objResponseModelSalaryBO.responseMessage = ex.Message;

                objResponseModelSalaryBO.responseObject = null;
                return objResponseModelSalaryBO;
            }
            return objResponseModelSalaryBO;
        }
        #endregion

        /// <summary>
        /// Instance state on a shared singleton. The renewal method does not fill it, so read the
        /// list from the returned response instead.
        /// </summary>
        public List<StaffContractList> objStaffContractList { get; set; }
       
        /// <summary>
        /// Runs GetUpdateSaveContractRenewal for one staff member and returns the rows it yields,
        /// wrapped in one ModelSalaryBO. Action "save" also sends contract details, while "get"
        /// sends nulls for them.
        /// </summary>
        public ResponseModelSalaryBO GetUpdateSaveContractRenewalAPI(ModelSalaryBO objModelSalaryBO)
        {
            ResponseModelSalaryBO objResponseModelSalaryBO = new ResponseModelSalaryBO();
            try
            {
                Hashtable Settings = new Hashtable();
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];


                CommandExecutor cmdExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);


                DataSet dataSet = new DataSet();
                // The name labels only the first result table. Rows are read by index 0, so a
                // second result set would be ignored.
                string[] dataSetTableName = { "SaleMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objModelSalaryBO.Action, ParameterDirection.Input);

                spParameters.Add("@BranchId", DbType.Int32, objModelSalaryBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@IpAdress", DbType.String, CommonClass.CommonMethods.GetIPAddress(),ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objModelSalaryBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@Session", DbType.String, objModelSalaryBO.Session, ParameterDirection.Input);

                // ToLower makes the match case-insensitive, so "Save" and "SAVE" also take this
                // branch. A null Action throws here and comes back as code "0". Any other value
                // sends only the shared parameters and the outputs.
                if (objModelSalaryBO.Action.ToLower() == "save")
                {
                    spParameters.Add("@CreatedBy", DbType.Int32, objModelSalaryBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@Salary", DbType.String, objModelSalaryBO.Salary, ParameterDirection.Input);
                    spParameters.Add("@Post", DbType.String, objModelSalaryBO.Post, ParameterDirection.Input);
                    spParameters.Add("@Address", DbType.String, objModelSalaryBO.Address, ParameterDirection.Input);

                    // Each date must be day-month-year text with dashes. It is parsed with the
                    // invariant culture and re-sent as year-month-day text. Any other format
                    // throws FormatException before the procedure runs.
                    var FromDate = DateTime.ParseExact(objModelSalaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                    var ToDate = DateTime.ParseExact(objModelSalaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                    var ReportDate = DateTime.ParseExact(objModelSalaryBO.ReportDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@ReportDate", DbType.String, ReportDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }
                else if (objModelSalaryBO.Action.ToLower() == "get")
                {
                    // Passes the save-only fields as DBNull so the procedure still receives every
                    // parameter it declares when Action is "get".
                    spParameters.Add("@Salary", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Post", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Address", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ReportDate", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                }

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills dataSet with the procedure's result sets and sets the output parameters in
                // the same round trip.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetUpdateSaveContractRenewal", dataSet, dataSetTableName, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));

                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                List<StaffContractList> objStaffContractList = new List<StaffContractList>();

                if (dataSet != null)

                {
                    // If the procedure returns no result set, Tables[0] throws and the catch
                    // returns code "0". Zero rows just leaves the list empty.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // String fields pass through Convert.ToString, so DBNull becomes "".
                            // renewalid, StaffId and Gender go through Convert.ToInt32, which
                            // throws on DBNull. A missing column name throws as well.
                            objStaffContractList.Add(new StaffContractList
                            {
                                renewalid = Convert.ToInt32(dr["renewalid"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                ReportDate = Convert.ToString(dr["ReportDate"]),
                                SalaryAllot = Convert.ToString(dr["SalaryAllot"]),
                                Post = Convert.ToString(dr["Post"]),
                                address = Convert.ToString(dr["address"]),
                                session = Convert.ToString(dr["session"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                salaryinword = Convert.ToString(dr["salaryinword"]),
                                HusbandName = Convert.ToString(dr["HusbandName"]),
                                Gender = Convert.ToInt32(dr["Gender"]),
                            });
                        }
                    }

                    // Even with zero rows the response holds a one-element list whose
                    // StaffContractList is empty, so callers must check that inner list.
                    var DataList = new List<ModelSalaryBO>();
                    DataList.Add(new ModelSalaryBO
                    {                       
                        StaffContractList = objStaffContractList
                    });
                    objResponseModelSalaryBO.responseCode = rcode;
                    objResponseModelSalaryBO.responseObject = DataList;
                    objResponseModelSalaryBO.responseMessage = rmessage;
                }
                else
                {
                    objResponseModelSalaryBO.responseCode = "0";
                    objResponseModelSalaryBO.responseMessage = "Record not found";
                    objResponseModelSalaryBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                // Reuses the response created at the start and overwrites its fields, clearing any
                // responseObject that was assigned before the failure.
                objResponseModelSalaryBO.responseCode = "0";
                objResponseModelSalaryBO.responseMessage = ex.Message;
                objResponseModelSalaryBO.responseObject = null;
                return objResponseModelSalaryBO;
            }
            return objResponseModelSalaryBO;
        }

    }

   
}
