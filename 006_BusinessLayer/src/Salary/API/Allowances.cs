/*
 * Turns salary, allowance and tax-declaration requests into stored-procedure calls, and their
 * result sets into response objects. Every public method follows one path. It reads the connection
 * string from the application-wide Setting Hashtable, fills an SpParameters list from an
 * AllowancesBO (often branching on its Action text), runs CommandExecutor.ExecuteDataSet, reads
 * the @Rcode and @Rmessage outputs where they are declared, and maps result tables by index into
 * typed lists or JSON strings. The lists are kept on the per-thread instance, then wrapped in one
 * AllowancesBO inside ResponseAllowancesBO.responseObject. Failures inside each try come back as
 * responseCode "0" with the exception message instead of being thrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Salary.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace BusinessLayer.Salary.API
{
    /// <summary>
    /// All callers on one thread share a single instance, reached through _getInstance. It holds no
    /// connection or parameter state between calls. Only the result list properties persist, and
    /// each method replaces the lists it fills before mapping, so their contents reflect the latest
    /// call that touched them on this thread.
    /// </summary>
    public class Allowances
    {
        /// <summary>
        /// ThreadStatic gives every thread its own copy of this field, starting as null on each
        /// thread. For that reason the instance is created lazily in the getter and not by a field
        /// initializer. For a ThreadStatic field, an initializer would run only on the first thread
        /// that touches the class.
        /// </summary>
        [ThreadStatic]
        private static Allowances objAllowances;
        /// <summary>
        /// Returns this thread's instance and creates it on first use. No lock is needed because no
        /// other thread can see or change this thread's field. Two threads therefore never share an
        /// instance, while successive calls on one thread get the same object together with
        /// whatever its list properties last held.
        /// </summary>
        public static Allowances _getInstance
        {
            get
            {
                if (objAllowances == null)
                {
                    // Created only once per thread; later reads on the same thread skip this
                    // branch and return the existing object.
                    objAllowances = new Allowances();
                }
                return objAllowances;
            }
        }

        /// <summary>
        /// Holds rows of the first result table for every allowance action except getbothallowance.
        /// Both allowance entry points replace it with a new list after the procedure runs. After a
        /// call it holds only that call's rows, or stays empty when no table came back.
        /// </summary>
        public List<AllowancesList> objAllowancesList { get; set; }
        /// <summary>
        /// Holds id and name pairs filled only by getbothallowance: earnings from the first result
        /// table, and deductions from the second in the list below. Every other action resets both
        /// lists to empty and leaves them empty.
        /// </summary>
        public List<EarningAllowancesList1> objEarningAllowancesList1 { get; set; }
        public List<DeductionAllowancesList1> objDeductionAllowancesList1 { get; set; }
        /// <summary>
        /// Single entry point for nine Action values: save, update, delete and get for earning and
        /// for deduction allowances, plus getbothallowance. All of them go to one stored procedure.
        /// Action is compared after ToLower, so "SaveEarning" and "saveearning" take the same
        /// branch. A null Action throws inside the try and returns the error response. Any text
        /// that matches no branch adds none of the per-record parameters.
        /// </summary>
        public ResponseAllowancesBO SaveUpdateDeleteGetEarningDeductionAllowances(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                // The connection string comes from a Hashtable stored under "Setting" in the
                // ASP.NET application state, so this only works during a request where
                // HttpContext.Current is set. Outside a request, the null reference is caught
                // below and returned as an error response.
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                // A Hashtable indexer returns null for a missing key. A Setting table without
                // ConnectionString therefore fails at ToString with a NullReferenceException,
                // which the catch block reports like any other failure.
                dbconstring = htConfig["ConnectionString"].ToString();
                // A fresh executor is built from the connection string on every call; nothing
                // about the connection is kept on the instance.
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                // These names are given to the result sets in the order the procedure returns
                // them. The mapping code reads the tables by index (Tables[0], Tables[1]) and
                // never by these names, so the order of the procedure's result sets is what
                // matters.
                string[] Tablenames = new string[] { "AppSettingList", "AppSettingList1" };
              
                // Parameters are collected for SQL Server. Each Add call gives the name, the
                // DbType the value is sent as, the value, and the direction.
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                // @Action, @BranchId and @CreatedBy are sent for every action. Each branch below
                // then adds @AllowancesName, @Id and @IsActive, set either to a value or to
                // DBNull.Value, so every recognised action sends the same parameter names.
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@CreatedBy", DbType.Int32, objAllowancesBO.CreatedBy, ParameterDirection.Input);

                if (objAllowancesBO.Action.ToLower() == "saveearning")
                {
                    // A save sends the new name with null @Id and @IsActive, so no existing row is
                    // identified.
                    params1.Add("@AllowancesName", DbType.String, objAllowancesBO.AllowancesName, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "updateearning")
                {
                    // An update identifies the row by Id and also sends its new name and IsActive
                    // value. IsActive goes as Int32, while the result side reads it back as text.
                    params1.Add("@AllowancesName", DbType.String, objAllowancesBO.AllowancesName, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, objAllowancesBO.Id, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, objAllowancesBO.IsActive, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "getearningallowance")
                {
                    // Fetching earning allowances filters only by @Action and @BranchId; all three
                    // per-record parameters go as database nulls.
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "deleteearning")
                {
                    // A delete needs only the row Id; the name and status are sent as null.
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, objAllowancesBO.Id, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "savededuction")
                {
                    // The deduction branches repeat the earning branches parameter for parameter.
                    // Only the Action text tells the procedure which kind of allowance is meant.
                    params1.Add("@AllowancesName", DbType.String, objAllowancesBO.AllowancesName, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "updatededuction")
                {
                    // Same as updateearning: Id, name and IsActive taken from the request.
                    params1.Add("@AllowancesName", DbType.String, objAllowancesBO.AllowancesName, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, objAllowancesBO.Id, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, objAllowancesBO.IsActive, ParameterDirection.Input);

                }
                else if (objAllowancesBO.Action.ToLower() == "getdeductionallowance")
                {
                    // Fetching deduction allowances, like the earning fetch, carries no per-record
                    // values.
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "deletededuction")
                {
                    // Deleting a deduction sends only its Id.
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, objAllowancesBO.Id, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "getbothallowance")
                {
                    // getbothallowance sends the same three nulls as the other fetches. Its result
                    // is read differently, as two tables: earnings first, then deductions (see the
                    // mapping below).
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // The caller's address from CommonMethods.GetIPAddress is sent whatever the
                // action, after the branch-specific parameters.
                params1.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode (Int16) and @Rmessage are declared as outputs. The 0 and empty string
                // passed here are only the initial values, and the real ones are read back after
                // execution.
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and collects its result sets into objDataSet in order. Output
                // parameter values are only available once this call returns, so both reads follow
                // it.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "Salary.SaveUpdateDeleteGetEarningDeductionAllowances", objDataSet, Tablenames, params1);
                // Convert.ToString turns the Int16 code into text such as "1", and a null output
                // value into an empty string, never null. On success both values pass to the
                // response unchanged.
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                // The three lists are replaced before the result is examined, so rows from an
                // earlier call on this thread never appear in this response.
                objAllowancesList = new List<AllowancesList>();
                objEarningAllowancesList1 = new List<EarningAllowancesList1>();
                objDeductionAllowancesList1 = new List<DeductionAllowancesList1>();
                if (objDataSet != null)
                {
                    // Every action except getbothallowance is mapped the same way. The first
                    // result table becomes AllowancesList rows, so save, update and delete
                    // responses also carry that table's rows when the procedure returns one.
                    if (objAllowancesBO.Action.ToLower() != "getbothallowance")
                    {
                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                            {
                                // Id and BranchId go through Convert.ToInt32, which throws on a
                                // DBNull column and sends the whole call to the catch block. The
                                // string columns turn DBNull into an empty string instead.
                                // IsActive and UploadDate stay as text, formatted however
                                // Convert.ToString renders the database value.
                                objAllowancesList.Add(new AllowancesList()
                                {
                                    Id = Convert.ToInt32(dtrow["Id"]),
                                    AllowancesName = Convert.ToString(dtrow["AllowancesName"]),
                                    BranchId = Convert.ToInt32(dtrow["BranchId"]),
                                    IsActive = Convert.ToString(dtrow["IsActive"]),
                                    UploadDate = Convert.ToString(dtrow["UploadDate"])

                                });
                            }
                            // The list is wrapped in a single AllowancesBO inside responseObject,
                            // so callers read responseObject[0].AllowancesList.
                            objResponseAllowancesBO = new ResponseAllowancesBO();
                            List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                            lstresponse.Add(new AllowancesBO { AllowancesList = objAllowancesList });
                            // RecordCount is the row count of the first table: five allowance rows
                            // give 5, and an empty table gives 0 with an empty list but still the
                            // procedure's own code and message.
                            objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                            objResponseAllowancesBO.responseCode = responseCode;
                            objResponseAllowancesBO.responseMessage = responseMessage;
                            objResponseAllowancesBO.responseObject = lstresponse;

                        }
                        else
                        {
                            // When the procedure returns no result set at all, the response gets
                            // code "0" and the fixed text "No record exist". The procedure's
                            // @Rcode and @Rmessage are not used in this case.
                            objResponseAllowancesBO = new ResponseAllowancesBO();
                            objResponseAllowancesBO.responseCode = "0";
                            objResponseAllowancesBO.responseMessage = "No record exist";
                            objResponseAllowancesBO.responseObject = null;
                        }
                    }
                    else
                    {
                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                            {
                                // Earnings come from the first table. Only Id and AllowancesName
                                // are kept, stored as EarningAllowanceId and EarningAllowanceName;
                                // other columns of the row are ignored.
                                objEarningAllowancesList1.Add(new EarningAllowancesList1()
                                {
                                    EarningAllowanceId = Convert.ToInt32(dtrow["Id"]),
                                    EarningAllowanceName = Convert.ToString(dtrow["AllowancesName"])
                                });
                            }
                        }

                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[1].Rows)
                            {
                                // Deductions come from the second result table with the same two
                                // columns, stored as DeductionAllowanceId and
                                // DeductionAllowanceName.
                                objDeductionAllowancesList1.Add(new DeductionAllowancesList1()
                                {
                                    DeductionAllowanceId = Convert.ToInt32(dtrow["Id"]),
                                    DeductionAllowanceName = Convert.ToString(dtrow["AllowancesName"])
                                });
                            }
                        }

                        // Both lists travel in one AllowancesBO. RecordCount counts only the
                        // earning rows: four earnings and two deductions give RecordCount 4.
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        {
                            List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                            lstresponse.Add(new AllowancesBO { EarningAllowancesList1 = objEarningAllowancesList1, DeductionAllowancesList1 = objDeductionAllowancesList1 });
                            objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                            objResponseAllowancesBO.responseCode = responseCode;
                            objResponseAllowancesBO.responseMessage = responseMessage;
                            objResponseAllowancesBO.responseObject = lstresponse;
                        };
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                // Any failure on the way, such as missing configuration, a database error or a
                // failed column conversion, ends here. The caller receives code "0", the
                // exception's Message text and no responseObject.
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Shared by most of the salary and report methods below. Each of them replaces it with a
        /// new list before mapping, so its contents depend on which of those methods ran last on
        /// this thread.
        /// </summary>
        public List<StaffSalaryDetails> objStaffSalaryDetails { get; set; }
        /// <summary>
        /// Holds branch and staff header rows, filled by the salary-slip methods from their first
        /// result table. Several other methods reset it to an empty list as well.
        /// </summary>
        public List<AllDetails> objAllDetails { get; set; }
        /// <summary>
        /// Returns gross pay, total deduction and net pay per staff member for one branch and
        /// month, filtered by employee status and type. The rows are read from the first result
        /// table of Salary.GetsalaryStaffRecord.
        /// </summary>
        public ResponseAllowancesBO GetsalaryStaffRecord(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                // The connection string is looked up the same way as in the allowance method, from
                // the application-level Setting table.
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                // One name is given because only one result set is read.
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                // @Year and @EmployeeType are sent as strings while @BranchId, @EmployeeStatus and
                // @MonthId are Int32. Each DbType here is the type its value is sent as.
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@EmployeeStatus", DbType.Int32, objAllowancesBO.EmployeeStatus, ParameterDirection.Input);
                params1.Add("@EmployeeType", DbType.String, objAllowancesBO.EmployeeType, ParameterDirection.Input);
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                params1.Add("@MonthId", DbType.Int32, objAllowancesBO.MonthId, ParameterDirection.Input);
                // Outputs are declared as in the allowance method and read back right after
                // execution.
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "Salary.GetsalaryStaffRecord", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                // Replaced before mapping so that only this call's staff rows are returned.
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Only StaffId is converted to an int, and a NULL there would fail the
                            // call. Gross, deduction and net amounts stay strings, and a NULL
                            // amount becomes an empty string rather than zero.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                StaffName = Convert.ToString(dtrow["StaffName"]),
                                GrossSalary = Convert.ToString(dtrow["GrossSalary"]),
                                TDeduction = Convert.ToString(dtrow["TDeduction"]),
                                NetSalary = Convert.ToString(dtrow["NetSalary"]),
                            });
                        }
                        // The list sits at responseObject[0].StaffSalaryDetail, and RecordCount
                        // equals the staff row count: twelve rows give 12.
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails });
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseCode = responseCode;
                        ObjResponseBO.responseMessage = responseMessage;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        // When no result set came back, the fixed "No record exist" text stands in
                        // for the procedure's output values.
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                // Errors are reported with code "0" and the exception text. No partial list is
                // returned, even if some rows were mapped before the failure.
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Builds salary-slip data for a chosen set of staff. The caller's StaffSalaryDetail list
        /// supplies the staff ids. The procedure's first table holds one header row per staff
        /// member, and its second table holds the salary figures.
        /// </summary>
        public ResponseAllowancesBO GetsalaryslipRecord(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                // Two result sets are expected: header details first, salary figures second.
                string[] Tablenames = new string[] { "StaffSalaryDetails", "AppSettingList1" };

                // The ids travel as a one-column DataTable: a request listing staff 4 and 9
                // produces a two-row table. Only StaffId is read from each incoming object. A null
                // StaffSalaryDetail list throws in the loop and is reported through the catch
                // block.
                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");

                foreach (StaffSalaryDetails id in objAllowancesBO.StaffSalaryDetail)
                {
                    dtStaffId.Rows.Add(id.StaffId);
                }

                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured sends the DataTable as a table-valued
                // parameter. Its single StaffId column must fit the table type that the procedure
                // declares for @lstStaffId.
                params1.AddSQL("@lstStaffId", SqlDbType.Structured, dtStaffId, ParameterDirection.Input);
                // No @Rcode or @Rmessage outputs are declared for GetSalarySliprecord. The success
                // response built below therefore has no code or message set by this method.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "GetSalarySliprecord", objDataSet, Tablenames, params1);

                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        // Salary figures are read from the second table, where the staff key
                        // column is StaffMasterId and the total is TotalDeduction. They land on
                        // the same StaffId and TDeduction properties that the single-table readers
                        // fill.
                        foreach (DataRow dtrow in objDataSet.Tables[1].Rows)
                        {
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                StaffId = Convert.ToInt32(dtrow["StaffMasterId"]),
                                GrossSalary = Convert.ToString(dtrow["GrossSalary"]),
                                TDeduction = Convert.ToString(dtrow["TotalDeduction"]),
                                NetSalary = Convert.ToString(dtrow["NetSalary"]),
                                Adv = Convert.ToString(dtrow["Adv"]),
                                Rate = Convert.ToString(dtrow["Rate"]),
                                Period = Convert.ToString(dtrow["Period"]),
                                BasicConsolePay = Convert.ToString(dtrow["BasicConsolePay"]),
                                GradePay = Convert.ToString(dtrow["GradePay"]),
                                DA = Convert.ToString(dtrow["DA"]),
                                HRA = Convert.ToString(dtrow["HRA"]),
                                MedicalAll = Convert.ToString(dtrow["MedicalAll"]),
                                ProvidentFund = Convert.ToString(dtrow["ProvidentFund"]),
                                ESI = Convert.ToString(dtrow["ESI"]),
                                IncomeTax = Convert.ToString(dtrow["IncomeTax"]),
                            });
                        }
                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                            {
                                // Each header row gives name, branch logo, contact and address
                                // details, branch name and affiliation number, designation, and
                                // the PFNo, UAN and PAN identifiers. Both lists carry StaffId, so
                                // header and salary rows can be paired.
                                objAllDetails.Add(new AllDetails()
                                {
                                    StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                    StaffName = Convert.ToString(dtrow["StaffName"]),
                                    BranchLogo = Convert.ToString(dtrow["BranchLogo"]),
                                    EmailId = Convert.ToString(dtrow["EmailId"]),
                                    AddressLine1 = Convert.ToString(dtrow["AddressLine1"]),
                                    MobileNo1 = Convert.ToString(dtrow["MobileNo1"]),
                                    BranchName = Convert.ToString(dtrow["BranchName"]),
                                    AffiliationNo = Convert.ToString(dtrow["AffiliationNo"]),
                                    Designation = Convert.ToString(dtrow["Designation"]),
                                    PFNo = Convert.ToString(dtrow["PFNo"]),
                                    UAN = Convert.ToString(dtrow["UAN"]),
                                    PAN = Convert.ToString(dtrow["PAN"]),
                                });
                            }
                        }
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // Salary rows and header rows are returned side by side in one
                        // AllowancesBO, as StaffSalaryDetail and AllDetails.
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails, AllDetails = objAllDetails });
                        // RecordCount counts the header rows of the first table, not the salary
                        // rows: 3 header rows with 6 salary rows give RecordCount 3.
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        // This branch is reached only when no result set came back at all.
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }


        /// <summary>
        /// Yearly counterpart of GetsalaryStaffRecord. A session id replaces the year and month
        /// filters, and each row also carries a designation name and a mobile number.
        /// </summary>
        public ResponseAllowancesBO GetStaffRecordbyYearly(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@EmployeeStatus", DbType.Int32, objAllowancesBO.EmployeeStatus, ParameterDirection.Input);
                params1.Add("@EmployeeType", DbType.String, objAllowancesBO.EmployeeType, ParameterDirection.Input);
                // @Session is passed SessionId as a string and is the only period filter this
                // procedure receives.
                params1.Add("@Session", DbType.String, objAllowancesBO.SessionId, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the first result set of Salary.GetStaffRecordbyyearly is read.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "Salary.GetStaffRecordbyyearly", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // StaffId is the only integer conversion. The five text columns,
                            // including DesignationName and MobileNo, become empty strings when
                            // NULL.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                StaffName = Convert.ToString(dtrow["StaffName"]),
                                GrossSalary = Convert.ToString(dtrow["GrossSalary"]),
                                TDeduction = Convert.ToString(dtrow["TDeduction"]),
                                NetSalary = Convert.ToString(dtrow["NetSalary"]),
                                DesignationName = Convert.ToString(dtrow["DesignationName"]),
                                MobileNo = Convert.ToString(dtrow["MobileNo"]),
                            });
                        }
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // Returned in the same wrapper shape as the monthly staff record, so a
                        // caller can read either method's response the same way.
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails });
                        // RecordCount is the number of staff rows in the first table.
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseCode = responseCode;
                        ObjResponseBO.responseMessage = responseMessage;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Like GetsalaryslipRecord, but restricted to a session and a from/to month range. Each
        /// salary row also carries its month in the Months property.
        /// </summary>
        public ResponseAllowancesBO GetsalaryslipRecordbyMonthly(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StaffSalaryDetails", "AppSettingList1" };

                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");

                // Builds the same one-column staff id table as the single-month slip method. An
                // empty incoming list still produces a valid, empty table.
                foreach (StaffSalaryDetails id in objAllowancesBO.StaffSalaryDetail)
                {
                    dtStaffId.Rows.Add(id.StaffId);
                }

                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@Session", DbType.String, objAllowancesBO.SessionId, ParameterDirection.Input);
                // FromDate and ToDate are passed through unchanged as the @FromMonth and @ToMonth
                // strings. Nothing is parsed here, so their text must already be in a form the
                // procedure accepts.
                params1.Add("@FromMonth", DbType.String, objAllowancesBO.FromDate, ParameterDirection.Input);
                params1.Add("@ToMonth", DbType.String, objAllowancesBO.ToDate, ParameterDirection.Input);
                params1.AddSQL("@lstStaffId", SqlDbType.Structured, dtStaffId, ParameterDirection.Input);
                // As with the other slip reader, no output parameters are declared, and the
                // response code and message are left unset on success.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GetSalarySliprecordbymonthly", objDataSet, Tablenames, params1);

                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[1].Rows)
                        {
                            // Salary rows come from the second table. Over a month range there can
                            // be several rows for one StaffId, one per value of the months column.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                StaffId = Convert.ToInt32(dtrow["StaffMasterId"]),
                                Months = Convert.ToString(dtrow["months"]),
                                GrossSalary = Convert.ToString(dtrow["GrossSalary"]),
                                TDeduction = Convert.ToString(dtrow["TotalDeduction"]),
                                NetSalary = Convert.ToString(dtrow["NetSalary"]),
                                Adv = Convert.ToString(dtrow["Adv"]),
                                Rate = Convert.ToString(dtrow["Rate"]),
                                Period = Convert.ToString(dtrow["Period"]),
                                BasicConsolePay = Convert.ToString(dtrow["BasicConsolePay"]),
                                GradePay = Convert.ToString(dtrow["GradePay"]),
                                DA = Convert.ToString(dtrow["DA"]),
                                HRA = Convert.ToString(dtrow["HRA"]),
                                MedicalAll = Convert.ToString(dtrow["MedicalAll"]),
                                ProvidentFund = Convert.ToString(dtrow["ProvidentFund"]),
                                ESI = Convert.ToString(dtrow["ESI"]),
                                IncomeTax = Convert.ToString(dtrow["IncomeTax"]),
                            });
                        }
                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                            {
                                // Header rows come from the first table, with the same twelve
                                // columns as in the single-month slip.
                                objAllDetails.Add(new AllDetails()
                                {
                                    StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                    StaffName = Convert.ToString(dtrow["StaffName"]),
                                    BranchLogo = Convert.ToString(dtrow["BranchLogo"]),
                                    EmailId = Convert.ToString(dtrow["EmailId"]),
                                    AddressLine1 = Convert.ToString(dtrow["AddressLine1"]),
                                    MobileNo1 = Convert.ToString(dtrow["MobileNo1"]),
                                    BranchName = Convert.ToString(dtrow["BranchName"]),
                                    AffiliationNo = Convert.ToString(dtrow["AffiliationNo"]),
                                    Designation = Convert.ToString(dtrow["Designation"]),
                                    PFNo = Convert.ToString(dtrow["PFNo"]),
                                    UAN = Convert.ToString(dtrow["UAN"]),
                                    PAN = Convert.ToString(dtrow["PAN"]),
                                });
                            }
                        }
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // The header list and the month-by-month salary list are returned
                        // together.
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails, AllDetails = objAllDetails });
                        // RecordCount again reflects the header table only, so it is the number of
                        // staff rather than the number of staff-month rows.
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }






        public ResponseAllowancesBO GetsalaryslipRecordbyYearly(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StaffSalaryDetails", "AppSettingList1" };

                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");

                // Only the StaffId of each listed entry reaches the table-valued parameter.
                foreach (StaffSalaryDetails id in objAllowancesBO.StaffSalaryDetail)
                {
                    dtStaffId.Rows.Add(id.StaffId);
                }

                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@Session", DbType.String, objAllowancesBO.SessionId, ParameterDirection.Input);
                params1.AddSQL("@lstStaffId", SqlDbType.Structured, dtStaffId, ParameterDirection.Input);
                // The procedure name differs from the monthly reader, but the expected layout of
                // the result sets is the same: headers first, salaries second.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GetSalarySliprecordbyyearly", objDataSet, Tablenames, params1);

                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[1].Rows)
                        {
                            // Each salary row carries its month text, so a session can yield up to
                            // one row per staff per month.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                StaffId = Convert.ToInt32(dtrow["StaffMasterId"]),
                                Months = Convert.ToString(dtrow["months"]),
                                GrossSalary = Convert.ToString(dtrow["GrossSalary"]),
                                TDeduction = Convert.ToString(dtrow["TotalDeduction"]),
                                NetSalary = Convert.ToString(dtrow["NetSalary"]),
                                Adv = Convert.ToString(dtrow["Adv"]),
                                Rate = Convert.ToString(dtrow["Rate"]),
                                Period = Convert.ToString(dtrow["Period"]),
                                BasicConsolePay = Convert.ToString(dtrow["BasicConsolePay"]),
                                GradePay = Convert.ToString(dtrow["GradePay"]),
                                DA = Convert.ToString(dtrow["DA"]),
                                HRA = Convert.ToString(dtrow["HRA"]),
                                MedicalAll = Convert.ToString(dtrow["MedicalAll"]),
                                ProvidentFund = Convert.ToString(dtrow["ProvidentFund"]),
                                ESI = Convert.ToString(dtrow["ESI"]),
                                IncomeTax = Convert.ToString(dtrow["IncomeTax"]),
                            });
                        }
                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                            {
                                // Header columns are mapped exactly as in the monthly slip reader.
                                objAllDetails.Add(new AllDetails()
                                {
                                    StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                    StaffName = Convert.ToString(dtrow["StaffName"]),
                                    BranchLogo = Convert.ToString(dtrow["BranchLogo"]),
                                    EmailId = Convert.ToString(dtrow["EmailId"]),
                                    AddressLine1 = Convert.ToString(dtrow["AddressLine1"]),
                                    MobileNo1 = Convert.ToString(dtrow["MobileNo1"]),
                                    BranchName = Convert.ToString(dtrow["BranchName"]),
                                    AffiliationNo = Convert.ToString(dtrow["AffiliationNo"]),
                                    Designation = Convert.ToString(dtrow["Designation"]),
                                    PFNo = Convert.ToString(dtrow["PFNo"]),
                                    UAN = Convert.ToString(dtrow["UAN"]),
                                    PAN = Convert.ToString(dtrow["PAN"]),
                                });
                            }
                        }
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails, AllDetails = objAllDetails });
                        // RecordCount counts staff header rows; the response code and message are
                        // not set on success.
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }





        /// <summary>
        /// Flat export of salary rows for every staff member in a branch over a month range within
        /// a session. It takes no staff list, and it returns a single table whose rows already
        /// carry StaffName, PAN and UAN, so no separate header list is built.
        /// </summary>
        public ResponseAllowancesBO GetStaffRecordbyMonthlyForExcel(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                // The month bounds are sent as text, and @Session comes last among the inputs.
                params1.Add("@FromMonth", DbType.String, objAllowancesBO.FromDate, ParameterDirection.Input);
                params1.Add("@ToMonth", DbType.String, objAllowancesBO.ToDate, ParameterDirection.Input);
                params1.Add("@Session", DbType.String, objAllowancesBO.SessionId, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The outputs declared above are read back once this call returns, unlike in the
                // slip readers.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GetSalarySliprecordbyMonthlyForExcel", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Nineteen columns per row, keyed by StaffMasterId and the months
                            // text. Only the key is converted to an int; every amount becomes a
                            // string.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                StaffId = Convert.ToInt32(dtrow["StaffMasterId"]),
                                Months = Convert.ToString(dtrow["months"]),
                                GrossSalary = Convert.ToString(dtrow["GrossSalary"]),
                                TDeduction = Convert.ToString(dtrow["TotalDeduction"]),
                                NetSalary = Convert.ToString(dtrow["NetSalary"]),
                                Adv = Convert.ToString(dtrow["Adv"]),
                                Rate = Convert.ToString(dtrow["Rate"]),
                                Period = Convert.ToString(dtrow["Period"]),
                                BasicConsolePay = Convert.ToString(dtrow["BasicConsolePay"]),
                                GradePay = Convert.ToString(dtrow["GradePay"]),
                                DA = Convert.ToString(dtrow["DA"]),
                                HRA = Convert.ToString(dtrow["HRA"]),
                                MedicalAll = Convert.ToString(dtrow["MedicalAll"]),
                                ProvidentFund = Convert.ToString(dtrow["ProvidentFund"]),
                                ESI = Convert.ToString(dtrow["ESI"]),
                                IncomeTax = Convert.ToString(dtrow["IncomeTax"]),
                                PAN = Convert.ToString(dtrow["PAN"]),
                                UAN = Convert.ToString(dtrow["UAN"]),
                                StaffName = Convert.ToString(dtrow["StaffName"]),
                            });
                        }
                        // The export rows are wrapped in the usual single AllowancesBO, and
                        // RecordCount is their count.
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails });
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseCode = responseCode;
                        ObjResponseBO.responseMessage = responseMessage;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }






    





        /// <summary>
        /// The list type is reused by the Form16, Form11 and Form3A readers, and each fills a
        /// different subset of its properties.
        /// </summary>
        public List<StaffForm16Report> objStaffForm16Report { get; set; }
        public ResponseAllowancesBO GetForm16Record(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "StaffSalaryDetails" };
                DataTable dtSTaffIds = new DataTable();
                dtSTaffIds.Columns.Add("StaffId");
                // Each StaffIdList entry adds one row: ids 7, 8 and 11 give a three-row table. A
                // null list throws here, before any database call.
                foreach (var id1 in objAllowancesBO.StaffIdList)
                {
                    dtSTaffIds.Rows.Add(id1.StaffId);
                }
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@Session", DbType.String, objAllowancesBO.SessionId, ParameterDirection.Input);
                params1.AddSQL("@StaffId", SqlDbType.Structured, dtSTaffIds, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetForm16Details", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffForm16Report = new List<StaffForm16Report>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    // Here the check is on the row count of the first table, not on the number of
                    // tables. An empty first result set therefore yields the "No record exist"
                    // response.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // StaffId is a string in this type, so even the key column cannot fail
                            // on NULL. Every column, including the pay, deduction, balance and
                            // slab tax figures, is carried as text, and nothing is computed here.
                            objStaffForm16Report.Add(new StaffForm16Report()
                            {
                                StaffId = Convert.ToString(dtrow["StaffId"]),
                                StaffName = Convert.ToString(dtrow["StaffName"]),
                                DisplayBranchName = Convert.ToString(dtrow["DisplayBranchName"]),
                                AddressLine1 = Convert.ToString(dtrow["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dtrow["AddressLine2"]),
                                AddressLine3 = Convert.ToString(dtrow["AddressLine3"]),
                                AddressLine4 = Convert.ToString(dtrow["AddressLine4"]),
                                DesignationName = Convert.ToString(dtrow["DesignationName"]),
                                PanNo = Convert.ToString(dtrow["PanNo"]),
                                BasicConsolePay = Convert.ToString(dtrow["BasicConsolePay"]),
                                GradePay = Convert.ToString(dtrow["GradePay"]),
                                MedicalAll = Convert.ToString(dtrow["MedicalAll"]),
                                DA = Convert.ToString(dtrow["DA"]),
                                HRA = Convert.ToString(dtrow["HRA"]),
                                Allowance = Convert.ToString(dtrow["Allowance"]),
                                Spl_Allowanance = Convert.ToString(dtrow["Spl_Allowanance"]),
                                Gross_Salary = Convert.ToString(dtrow["Gross_Salary"]),
                                Standard_Deduction = Convert.ToString(dtrow["Standard_Deduction"]),
                                Balance = Convert.ToString(dtrow["Balance"]),
                                Total_Payable_Tax = Convert.ToString(dtrow["Total_Payable_Tax"]),
                                FivePerTax = Convert.ToString(dtrow["FivePerTax"]),
                                TwentyPerTax = Convert.ToString(dtrow["TwentyPerTax"]),
                                ThirtyPerTax = Convert.ToString(dtrow["ThirtyPerTax"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // The report rows go out under StaffForm16Report, next to the freshly
                        // reset AllDetails list.
                        lstresponse.Add(new AllowancesBO { StaffForm16Report = objStaffForm16Report, AllDetails = objAllDetails });
                        // RecordCount is the number of Form16 rows returned, normally one per
                        // listed staff member.
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Returns the full salary sheet for a branch, month and session. Each row carries one
        /// staff member's identifiers, pay components, deductions and net pay.
        /// </summary>
        public ResponseAllowancesBO ModelSalaryReport(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "StaffSalaryDetails" };
                DataTable dtSTaffIds = new DataTable();
                dtSTaffIds.Columns.Add("StaffId");
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                // Month and session are sent as separate filters: the month as Int32 and the
                // session as a string.
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@MonthId", DbType.Int32, objAllowancesBO.MonthId, ParameterDirection.Input);
                params1.Add("@Session", DbType.String, objAllowancesBO.SessionId, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "Salary.ModelSalaryReport", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Several columns change name on the way in: PFNO becomes
                            // ProvidentFund, EmpId becomes EmpId1, and Total becomes TDeduction.
                            // Id, BranchId, StaffId, EmpId and OldPF go through Convert.ToInt32,
                            // so a NULL in any of them fails the whole call into the catch block.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                BranchId = Convert.ToInt32(dtrow["BranchId"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                ProvidentFund = Convert.ToString(dtrow["PFNO"]),
                                UAN = Convert.ToString(dtrow["UAN"]),
                                PAN = Convert.ToString(dtrow["PAN"]),
                                NameofEmployee = Convert.ToString(dtrow["NameofEmployee"]),
                                Designation = Convert.ToString(dtrow["Designation"]),
                                EmpId1 = Convert.ToInt32(dtrow["EmpId"]),
                                Rate = Convert.ToString(dtrow["Rate"]),
                                Period = Convert.ToString(dtrow["Period"]),
                                BasicConsolePay = Convert.ToString(dtrow["BasicConsolePay"]),
                                GradePay = Convert.ToString(dtrow["GradePay"]),
                                DA = Convert.ToString(dtrow["DA"]),
                                OLDDA = Convert.ToString(dtrow["OLDDA"]),
                                HRA = Convert.ToString(dtrow["HRA"]),
                                MedicalAll = Convert.ToString(dtrow["MedicalAll"]),
                                IncomeTax = Convert.ToString(dtrow["IncomeTax"]),
                                NetSalary = Convert.ToString(dtrow["NetSalary"]),
                                StaffType = Convert.ToString(dtrow["StaffType"]),
                                ContToCoronaFund = Convert.ToString(dtrow["ContToCoronaFund"]),
                                GrossSalary = Convert.ToString(dtrow["GrossSalary"]),
                                ESI = Convert.ToString(dtrow["ESI"]),
                                OldPF = Convert.ToInt32(dtrow["OldPF"]),
                                TDeduction = Convert.ToString(dtrow["Total"]),
                            });
                        }

                        // The sheet is returned as one list. RecordCount equals its row count and
                        // the output code and message are passed through.
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails });
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseCode = responseCode;
                        ObjResponseBO.responseMessage = responseMessage;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Yearly version of the monthly Excel export. Only branch and session are sent, and the
        /// first table is mapped with the same nineteen columns.
        /// </summary>
        public ResponseAllowancesBO GetStaffRecordbyYearlyForExcel(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@Session", DbType.String, objAllowancesBO.SessionId, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Reads a single result set; the output values are read back right after this
                // call.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GetSalarySliprecordbyyearlyForExcel", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // The months column distinguishes one staff member's rows within the
                            // session, since no month bounds are applied.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                StaffId = Convert.ToInt32(dtrow["StaffMasterId"]),
                                Months = Convert.ToString(dtrow["months"]),
                                GrossSalary = Convert.ToString(dtrow["GrossSalary"]),
                                TDeduction = Convert.ToString(dtrow["TotalDeduction"]),
                                NetSalary = Convert.ToString(dtrow["NetSalary"]),
                                Adv = Convert.ToString(dtrow["Adv"]),
                                Rate = Convert.ToString(dtrow["Rate"]),
                                Period = Convert.ToString(dtrow["Period"]),
                                BasicConsolePay = Convert.ToString(dtrow["BasicConsolePay"]),
                                GradePay = Convert.ToString(dtrow["GradePay"]),
                                DA = Convert.ToString(dtrow["DA"]),
                                HRA = Convert.ToString(dtrow["HRA"]),
                                MedicalAll = Convert.ToString(dtrow["MedicalAll"]),
                                ProvidentFund = Convert.ToString(dtrow["ProvidentFund"]),
                                ESI = Convert.ToString(dtrow["ESI"]),
                                IncomeTax = Convert.ToString(dtrow["IncomeTax"]),
                                PAN = Convert.ToString(dtrow["PAN"]),
                                UAN = Convert.ToString(dtrow["UAN"]),
                                StaffName = Convert.ToString(dtrow["StaffName"]),
                            });
                        }
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails });
                        // RecordCount is the number of staff-month rows, not the number of
                        // distinct staff.
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseCode = responseCode;
                        ObjResponseBO.responseMessage = responseMessage;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Reads personal details for the listed staff from dbo.GetForm11Details: name, PAN, date
        /// of birth, parents' or spouse's names, gender, contact details, UAN and qualification.
        /// The rows are stored as StaffForm16Report objects.
        /// </summary>
        public ResponseAllowancesBO GetForm11Record(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "StaffSalaryDetails" };
                DataTable dtSTaffIds = new DataTable();
                dtSTaffIds.Columns.Add("StaffId");
                // Same id table as the Form16 reader, sent under the same @StaffId parameter name.
                foreach (var id1 in objAllowancesBO.StaffIdList)
                {
                    dtSTaffIds.Rows.Add(id1.StaffId);
                }
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@Session", DbType.String, objAllowancesBO.SessionId, ParameterDirection.Input);
                params1.AddSQL("@StaffId", SqlDbType.Structured, dtSTaffIds, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetForm11Details", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffForm16Report = new List<StaffForm16Report>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    // An empty first table produces the fixed "No record exist" response, as in
                    // the Form16 reader.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Both a PanNo and a PAN column are read, and each goes to its own
                            // property. DOB stays as text, formatted however the database value
                            // converts to string.
                            objStaffForm16Report.Add(new StaffForm16Report()
                            {
                                StaffId = Convert.ToString(dtrow["StaffId"]),
                                StaffName = Convert.ToString(dtrow["StaffName"]),
                                PanNo = Convert.ToString(dtrow["PanNo"]),
                                DOB = Convert.ToString(dtrow["DOB"]),
                                FatherName = Convert.ToString(dtrow["FatherName"]),
                                HusbandName = Convert.ToString(dtrow["HusbandName"]),
                                Gender = Convert.ToString(dtrow["Gender"]),
                                MobileNo1 = Convert.ToString(dtrow["MobileNo1"]),
                                EmailId = Convert.ToString(dtrow["EmailId"]),
                                UAN = Convert.ToString(dtrow["UAN"]),
                                PAN = Convert.ToString(dtrow["PAN"]),
                                Qualification = Convert.ToString(dtrow["Qualification"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // Returned under StaffForm16Report in the same wrapper as the Form16 data,
                        // so callers read both forms from the same property.
                        lstresponse.Add(new AllowancesBO { StaffForm16Report = objStaffForm16Report, AllDetails = objAllDetails });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds per-month rows used by the Form3A, Form6A and tax computation readers, each of
        /// which fills different properties.
        /// </summary>
        public List<MonthWiseList> objMonthWise { get; set; }
        /// <summary>
        /// Holds per-staff totals, filled from the third result table of the Form3A reader.
        /// </summary>
        public List<StaffDetailList> objStaffDetail { get; set; }
        /// <summary>
        /// Reads three result tables in a fixed order: the staff list, month-wise contributions,
        /// then per-staff totals. All three lists are returned together in one AllowancesBO.
        /// </summary>
        public ResponseAllowancesBO GetForm3ARecord(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                // Three names are given for the three result sets the mapping below reads by index
                // 0, 1 and 2.
                string[] Tablenames = new string[] { "StaffSalaryDetails", "Monthdetail", "StaffDetails" };
                DataTable dtSTaffIds = new DataTable();
                dtSTaffIds.Columns.Add("StaffId");
                foreach (var id1 in objAllowancesBO.StaffIdList)
                {
                    dtSTaffIds.Rows.Add(id1.StaffId);
                }
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                // @Session is sent as an Int32 taken from Year1, unlike the string SessionId that
                // most other methods send.
                params1.Add("@Session", DbType.Int32, objAllowancesBO.Year1, ParameterDirection.Input);
                params1.AddSQL("@StaffId", SqlDbType.Structured, dtSTaffIds, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetForm3ADetails", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffForm16Report = new List<StaffForm16Report>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    // An empty first table only skips the staff list. The month-wise and total
                    // tables are still read, and a normal response is returned.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            objStaffForm16Report.Add(new StaffForm16Report()
                            {
                                StaffId = Convert.ToString(dtrow["StaffId"]),
                                StaffName = Convert.ToString(dtrow["StaffName"]),
                            });
                        }
                    }
                    objMonthWise = new List<MonthWiseList>();
                    // Tables[1] and Tables[2] are indexed directly, so the procedure must return
                    // all three result sets, even empty ones. If one is missing, the indexer
                    // throws and the caller receives the catch-block response.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dtrow1 in objDataSet.Tables[1].Rows)
                        {
                            // Month rows are keyed by the Staffmasterid column and carry net
                            // salary, provident and pension fund amounts, the EPF difference,
                            // AddingNetSandPf, and identity fields (name, PFNo, father's name).
                            objMonthWise.Add(new MonthWiseList()
                            {
                                StaffId = Convert.ToString(dtrow1["Staffmasterid"]),
                                NetSalary = Convert.ToString(dtrow1["NetSalary"]),
                                Months = Convert.ToString(dtrow1["Months"]),
                                ProvidentFund = Convert.ToString(dtrow1["ProvidentFund"]),
                                EpfDifference = Convert.ToString(dtrow1["EpfDifference"]),
                                PensionFund = Convert.ToString(dtrow1["PensionFund"]),
                                StaffName = Convert.ToString(dtrow1["StaffName"]),
                                PFNo = Convert.ToString(dtrow1["PFNo"]),
                                FatherName = Convert.ToString(dtrow1["FatherName"]),
                                AddingNetSandPf = Convert.ToString(dtrow1["AddingNetSandPf"]),

                            });
                        }
                    }

                    objStaffDetail = new List<StaffDetailList>();
                    if (objDataSet.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dtrow1 in objDataSet.Tables[2].Rows)
                        {
                            // One total row per staff member: summed net salary, provident fund,
                            // pension fund and EPF difference, all kept as text.
                            objStaffDetail.Add(new StaffDetailList()
                            {
                                StaffId = Convert.ToString(dtrow1["StaffId"]),
                                TotalNetSalary = Convert.ToString(dtrow1["TotalNetSalary"]),
                                TotalProvidentFund = Convert.ToString(dtrow1["TotalProvidentFund"]),
                                TotalPensionFund = Convert.ToString(dtrow1["TotalPensionFund"]),
                                TotalEpfDifference = Convert.ToString(dtrow1["TotalEpfDifference"]),
                            });
                        }
                    }

                    objResponseAllowancesBO = new ResponseAllowancesBO();
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    // All four lists travel in one AllowancesBO. RecordCount reflects only the
                    // staff list: 2 staff with 24 month rows give RecordCount 2.
                    lstresponse.Add(new AllowancesBO { StaffForm16Report = objStaffForm16Report, MonthWiseList = objMonthWise, StaffDetailList = objStaffDetail, AllDetails = objAllDetails });
                    objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponseAllowancesBO.responseCode = responseCode;
                    objResponseAllowancesBO.responseMessage = responseMessage;
                    objResponseAllowancesBO.responseObject = lstresponse;
                }
                else
                {
                    objResponseAllowancesBO = new ResponseAllowancesBO();
                    objResponseAllowancesBO.responseCode = "0";
                    objResponseAllowancesBO.responseMessage = "No record exist";
                    objResponseAllowancesBO.responseObject = null;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Single-table variant of the Form3A reader. Only the branch and Year1 are sent, and
        /// month-wise rows go into objMonthWise with net salary, fund and difference columns.
        /// </summary>
        public ResponseAllowancesBO GetForm6ARecord(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "Monthdetail" };
                DataTable dtSTaffIds = new DataTable();
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                // As in Form3A, the session value is sent as an Int32 drawn from Year1.
                params1.Add("@Session", DbType.Int32, objAllowancesBO.Year1, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetForm6ADetails", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffForm16Report = new List<StaffForm16Report>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    // objMonthWise is replaced here, so the Form3A or tax lists from an earlier
                    // call are not carried over.
                    objMonthWise = new List<MonthWiseList>();
                    // An empty table still produces a success response, with an empty list and
                    // RecordCount 0, because the response is built outside the row-count check.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dtrow1 in objDataSet.Tables[0].Rows)
                        {
                            // Only six columns are read here. The month text and the PF and
                            // father's name fields that Form3A fills stay unset.
                            objMonthWise.Add(new MonthWiseList()
                            {
                                StaffId = Convert.ToString(dtrow1["Staffmasterid"]),
                                NetSalary = Convert.ToString(dtrow1["NetSalary"]),
                                ProvidentFund = Convert.ToString(dtrow1["ProvidentFund"]),
                                EpfDifference = Convert.ToString(dtrow1["EpfDifference"]),
                                PensionFund = Convert.ToString(dtrow1["PensionFund"]),
                                StaffName = Convert.ToString(dtrow1["StaffName"]),
                            });
                        }
                    }

                    objResponseAllowancesBO = new ResponseAllowancesBO();
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    lstresponse.Add(new AllowancesBO { MonthWiseList = objMonthWise, AllDetails = objAllDetails });
                    objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponseAllowancesBO.responseCode = responseCode;
                    objResponseAllowancesBO.responseMessage = responseMessage;
                    objResponseAllowancesBO.responseObject = lstresponse;
                }
                else
                {
                    objResponseAllowancesBO = new ResponseAllowancesBO();
                    objResponseAllowancesBO.responseCode = "0";
                    objResponseAllowancesBO.responseMessage = "No record exist";
                    objResponseAllowancesBO.responseObject = null;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }


        public ResponseAllowancesBO GetTaxComputationRecord(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "Monthdetail" };
                DataTable dtSTaffIds = new DataTable();
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                // StaffId is sent as Int32 alongside the branch; no year or session filter is
                // passed.
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetTaxComputationDetails", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffForm16Report = new List<StaffForm16Report>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    objMonthWise = new List<MonthWiseList>();
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dtrow1 in objDataSet.Tables[0].Rows)
                        {
                            // Every column is carried as text: pay components, taxable salary, PF,
                            // investments and their allowed benefit, liability, cess, tax already
                            // deducted and still due, and the rounded totals. The computation
                            // itself happens in the procedure, and nothing is recalculated here.
                            objMonthWise.Add(new MonthWiseList()
                            {
                                StaffId = Convert.ToString(dtrow1["Staffmasterid"]),
                                PanNo = Convert.ToString(dtrow1["PanNo"]),
                                DesignationName = Convert.ToString(dtrow1["DesignationName"]),
                                StaffName = Convert.ToString(dtrow1["StaffName"]),
                                JoiningDate = Convert.ToString(dtrow1["JoiningDate"]),
                                BasicConsolePay = Convert.ToString(dtrow1["BasicConsolePay"]),
                                DA = Convert.ToString(dtrow1["DA"]),
                                GradePay = Convert.ToString(dtrow1["GradePay"]),
                                HRA = Convert.ToString(dtrow1["HRA"]),
                                MedicalAll = Convert.ToString(dtrow1["MedicalAll"]),
                                GrossSalary = Convert.ToString(dtrow1["GrossSalary"]),
                                TaxableSalary = Convert.ToString(dtrow1["TaxableSalary"]),
                                PF = Convert.ToString(dtrow1["PF"]),
                                TotalInvestment = Convert.ToString(dtrow1["TotalInvestment"]),
                                InvestmentActualBenifit = Convert.ToString(dtrow1["InvestmentActualBenifit"]),
                                TotalSalary = Convert.ToString(dtrow1["TotalSalary"]),
                                IncomeTaxLiability = Convert.ToString(dtrow1["IncomeTaxLiability"]),
                                Educationcess = Convert.ToString(dtrow1["Educationcess"]),
                                TotalTaxPayable = Convert.ToString(dtrow1["TotalTaxPayable"]),
                                TaxDeductedLastMonth = Convert.ToString(dtrow1["TaxDeductedLastMonth"]),
                                TaxToBeDeducted = Convert.ToString(dtrow1["TaxToBeDeducted"]),
                                RoundTotalSalary = Convert.ToString(dtrow1["RoundTotalSalary"]),
                                RoundNetTax = Convert.ToString(dtrow1["RoundNetTax"]),
                            });
                        }
                    }

                    objResponseAllowancesBO = new ResponseAllowancesBO();
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    // The rows go out under MonthWiseList; RecordCount is their count, and zero
                    // rows still count as success.
                    lstresponse.Add(new AllowancesBO { MonthWiseList = objMonthWise, AllDetails = objAllDetails });
                    objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponseAllowancesBO.responseCode = responseCode;
                    objResponseAllowancesBO.responseMessage = responseMessage;
                    objResponseAllowancesBO.responseObject = lstresponse;
                }
                else
                {
                    objResponseAllowancesBO = new ResponseAllowancesBO();
                    objResponseAllowancesBO.responseCode = "0";
                    objResponseAllowancesBO.responseMessage = "No record exist";
                    objResponseAllowancesBO.responseObject = null;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }


        /// <summary>
        /// Holds the rent records returned by SaveUpdateGetHRAdetails, replaced on each call.
        /// </summary>
        public List<HRAList> objHRAList { get; set; }
        /// <summary>
        /// Saves or reads a staff member's rent details through one procedure, SaveHRA. Action
        /// "saveupdate" sends every field of the request, and "get" sends nulls for them.
        /// </summary>
        public ResponseAllowancesBO SaveUpdateGetHRAdetails(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList", "AppSettingList1" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                // Action, branch and staff are sent for every action; the detail fields depend on
                // the branch below.
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    // On saveupdate the year, living area, rent, address and owner fields are sent
                    // as strings straight from the request.
                    params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                    params1.Add("@LivingArea", DbType.String, objAllowancesBO.LivingArea, ParameterDirection.Input);
                    params1.Add("@MonthlyRent", DbType.String, objAllowancesBO.MonthlyRent, ParameterDirection.Input);
                    params1.Add("@Address", DbType.String, objAllowancesBO.Address, ParameterDirection.Input);
                    params1.Add("@OwnerName", DbType.String, objAllowancesBO.OwnerName, ParameterDirection.Input);
                    params1.Add("@OwnerAddress", DbType.String, objAllowancesBO.OwnerAddress, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objAllowancesBO.FromDate))
                    {
                        // The date arrives as day-month-year text with dashes (dd-MM-yyyy), is
                        // parsed with the invariant culture, and is resent in yyyy-MM-dd form.
                        // Text in any other layout makes ParseExact throw FormatException, which
                        // becomes the catch-block response before the procedure runs.
                        DateTime date = DateTime.ParseExact(objAllowancesBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        params1.Add("@FromDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // A null or empty FromDate is sent as a database null instead of being
                        // parsed.
                        params1.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objAllowancesBO.ToDate))
                    {
                        // ToDate goes through the same parse and reformat as FromDate. Each date
                        // is checked on its own, so one may be null while the other is set.
                        DateTime date = DateTime.ParseExact(objAllowancesBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        params1.Add("@ToDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        params1.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }


                    params1.Add("@OwnerPan", DbType.String, objAllowancesBO.OwnerPan, ParameterDirection.Input);
                    params1.Add("@OwnerPanCard", DbType.String, objAllowancesBO.OwnerPanCard, ParameterDirection.Input);
                    params1.Add("@RentReciept", DbType.String, objAllowancesBO.RentReciept, ParameterDirection.Input);
                    params1.Add("@HRACopy", DbType.String, objAllowancesBO.HRACopy, ParameterDirection.Input);
                    // CreatedBy is sent as a string here, while the allowance methods send it as
                    // Int32.
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    // get sends null for every detail field, so the parameter names match the save
                    // call. Only @Action, @BranchId and @StaffId carry values.
                    params1.Add("@Year", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LivingArea", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@MonthlyRent", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@OwnerName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@OwnerAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@OwnerPan", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@OwnerPanCard", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@RentReciept", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@HRACopy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called by its bare name SaveHRA, without a schema prefix.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveHRA", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objHRAList = new List<HRAList>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Some column names differ from the property names: HRAMasterId
                            // becomes Id, OwnerPanNo becomes OwnerPan, RentReceipt becomes
                            // RentReciept, and HRAAgreementCopy becomes HRACopy. Id and StaffId
                            // are integer conversions.
                            objHRAList.Add(new HRAList()
                            {
                                Id = Convert.ToInt32(dtrow["HRAMasterId"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                year = Convert.ToString(dtrow["year"]),
                                LivingArea = Convert.ToString(dtrow["LivingArea"]),
                                MonthlyRent = Convert.ToString(dtrow["MonthlyRent"]),
                                FromDate = Convert.ToString(dtrow["FromDate"]),
                                ToDate = Convert.ToString(dtrow["ToDate"]),
                                Address = Convert.ToString(dtrow["Address"]),
                                OwnerName = Convert.ToString(dtrow["OwnerName"]),
                                OwnerAddress = Convert.ToString(dtrow["OwnerAddress"]),
                                OwnerPanCard = Convert.ToString(dtrow["OwnerPanCard"]),
                                OwnerPan = Convert.ToString(dtrow["OwnerPanNo"]),
                                RentReciept = Convert.ToString(dtrow["RentReceipt"]),
                                HRACopy = Convert.ToString(dtrow["HRAAgreementCopy"]),

                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // The rent rows are returned under HRAList for both actions, so a save
                        // reply also shows the rows the procedure selects.
                        lstresponse.Add(new AllowancesBO { HRAList = objHRAList });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds the rows returned by SaveUpdateSection80E, replaced on each call.
        /// </summary>
        public List<Section80E> objSection80E { get; set; }
        public ResponseAllowancesBO SaveUpdateSection80E(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    // Course, institution, loan and interest values are sent as strings from the
                    // request.
                    params1.Add("@CourseType", DbType.String, objAllowancesBO.CourseType, ParameterDirection.Input);
                    params1.Add("@InstitutionName", DbType.String, objAllowancesBO.InstitutionName, ParameterDirection.Input);
                    params1.Add("@CourseName", DbType.String, objAllowancesBO.CourseName, ParameterDirection.Input);
                    params1.Add("@LoanAmount", DbType.String, objAllowancesBO.LoanAmount, ParameterDirection.Input);
                    params1.Add("@InterestPaid", DbType.String, objAllowancesBO.InterestPaid, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objAllowancesBO.LoanDate))
                    {
                        // LoanDate is reformatted from dd-MM-yyyy to yyyy-MM-dd; when it is
                        // missing, a null is sent instead.
                        DateTime date = DateTime.ParseExact(objAllowancesBO.LoanDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        params1.Add("@LoanDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        params1.Add("@LoanDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    params1.Add("@UploadProof", DbType.String, objAllowancesBO.UploadProof, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    // Every detail parameter goes as null for get, so only staff, branch and year
                    // select the rows.
                    params1.Add("@CourseType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CourseName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@InstitutionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LoanAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@InterestPaid", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LoanDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@UploadProof", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateSection80E", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objSection80E = new List<Section80E>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // The institution is read back from the InstituteName column, while
                            // the request side sends InstitutionName. The proof file name comes
                            // from UploadProofFile80E.
                            objSection80E.Add(new Section80E()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                year = Convert.ToString(dtrow["year"]),
                                CourseType = Convert.ToString(dtrow["CourseType"]),
                                InstituteName = Convert.ToString(dtrow["InstituteName"]),
                                LoanDate = Convert.ToString(dtrow["LoanDate"]),
                                CourseName = Convert.ToString(dtrow["CourseName"]),
                                LoanAmount = Convert.ToString(dtrow["LoanAmount"]),
                                InterestPaid = Convert.ToString(dtrow["InterestPaid"]),
                                UploadProofFile80E = Convert.ToString(dtrow["UploadProofFile80E"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // The response wraps the rows under Section80E, and RecordCount is the row
                        // count of the first table.
                        lstresponse.Add(new AllowancesBO { Section80E = objSection80E });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds the rows returned by SaveUpdateSection80EE, replaced on each call.
        /// </summary>
        public List<Section80EE> objSection80EE { get; set; }
        /// <summary>
        /// Saves or reads a housing-loan record for a staff member and year. saveupdate sends
        /// property, loan and lender fields, and get sends nulls for them.
        /// </summary>
        public ResponseAllowancesBO SaveUpdateSection80EE(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    // @PropertyAddress is filled from the request's general Address property, not
                    // from its PropertyAddress property.
                    params1.Add("@PropertyAddress", DbType.String, objAllowancesBO.Address, ParameterDirection.Input);
                    params1.Add("@PropertyValue", DbType.String, objAllowancesBO.PropertyValue, ParameterDirection.Input);
                    params1.Add("@LoanAmount", DbType.String, objAllowancesBO.LoanAmount, ParameterDirection.Input);
                    params1.Add("@LoanCategory", DbType.String, objAllowancesBO.LoanCategory, ParameterDirection.Input);
                    // The request property and parameter are spelled LanderName, while the column
                    // read back below is LenderName.
                    params1.Add("@LanderName", DbType.String, objAllowancesBO.LanderName, ParameterDirection.Input);
                    params1.Add("@LenderAddress", DbType.String, objAllowancesBO.LenderAddress, ParameterDirection.Input);
                    params1.Add("@LenderPan", DbType.String, objAllowancesBO.LenderPan, ParameterDirection.Input);
                    params1.Add("@OtherProperty", DbType.String, objAllowancesBO.OtherProperty, ParameterDirection.Input);
                    params1.Add("@InterestAmount", DbType.String, objAllowancesBO.InterestAmount, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objAllowancesBO.LoanSanctionDate))
                    {
                        // LoanSanctionDate is parsed from dd-MM-yyyy and sent as yyyy-MM-dd, or as
                        // null when empty.
                        DateTime date = DateTime.ParseExact(objAllowancesBO.LoanSanctionDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        params1.Add("@LoanSanctionDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        params1.Add("@LoanSanctionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    params1.Add("@UploadProof", DbType.String, objAllowancesBO.UploadProof, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    // All twelve detail parameters go as null for get.
                    params1.Add("@PropertyAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@PropertyValue", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LoanCategory", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LoanAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LanderName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LenderAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LenderPan", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@UploadProof", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@OtherProperty", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@InterestAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LoanSanctionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateSection80EE", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objSection80EE = new List<Section80EE>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Some names change between request and result: @LoanSanctionDate
                            // returns as the LoanSanctionedDate column, and @LoanCategory as
                            // LoanProviderCategory. The proof file comes back in
                            // UploadProofFile80EE.
                            objSection80EE.Add(new Section80EE()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                year = Convert.ToString(dtrow["year"]),
                                LoanSanctionedDate = Convert.ToString(dtrow["LoanSanctionedDate"]),
                                LoanAmount = Convert.ToString(dtrow["LoanAmount"]),
                                PropertyValue = Convert.ToString(dtrow["PropertyValue"]),
                                PropertyAddress = Convert.ToString(dtrow["PropertyAddress"]),
                                LoanProviderCategory = Convert.ToString(dtrow["LoanProviderCategory"]),
                                LenderName = Convert.ToString(dtrow["LenderName"]),
                                LenderAddress = Convert.ToString(dtrow["LenderAddress"]),
                                LenderPan = Convert.ToString(dtrow["LenderPan"]),
                                InterestAmount = Convert.ToString(dtrow["InterestAmount"]),
                                UploadProofFile80EE = Convert.ToString(dtrow["UploadProofFile80EE"]),
                                OtherProperty = Convert.ToString(dtrow["OtherProperty"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // The rows are returned under Section80EE with their count in RecordCount.
                        lstresponse.Add(new AllowancesBO { Section80EE = objSection80EE });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds the rows returned by SaveUpdateSection24b, replaced on each call.
        /// </summary>
        public List<Section24> objSection24 { get; set; }    
        public ResponseAllowancesBO SaveUpdateSection24b(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList", "AppSettingList1" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
            
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                    params1.Add("@LoanAmount", DbType.String, objAllowancesBO.LoanAmount, ParameterDirection.Input);
                    params1.Add("@LoanCategory", DbType.String, objAllowancesBO.LoanCategory, ParameterDirection.Input);
                    // The parameter is spelled @PossesionTaken, while the result column read back
                    // is PossessionTaken.
                    params1.Add("@PossesionTaken", DbType.String, objAllowancesBO.PossesionTaken, ParameterDirection.Input);
                    params1.Add("@PropertyAddress", DbType.String, objAllowancesBO.PropertyAddress, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objAllowancesBO.LoanAvailedDate))
                    {
                        // LoanAvailedDate goes through the dd-MM-yyyy to yyyy-MM-dd conversion;
                        // empty text becomes null.
                        DateTime date = DateTime.ParseExact(objAllowancesBO.LoanAvailedDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        params1.Add("@LoanAvailedDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        params1.Add("@LoanAvailedDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objAllowancesBO.PossessionDate))
                    {
                        // PossessionDate is converted independently of LoanAvailedDate, so either
                        // one can be absent.
                        DateTime date = DateTime.ParseExact(objAllowancesBO.PossessionDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        params1.Add("@PossessionDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        params1.Add("@PossessionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    params1.Add("@LanderName", DbType.String, objAllowancesBO.LanderName, ParameterDirection.Input);
                    params1.Add("@LenderAddress", DbType.String, objAllowancesBO.LenderAddress, ParameterDirection.Input);
                    params1.Add("@LenderPan", DbType.String, objAllowancesBO.LenderPan, ParameterDirection.Input);
                    params1.Add("@LoanPurpose", DbType.String, objAllowancesBO.LoanPurpose, ParameterDirection.Input);
                    // The interest amount is sent as @InterestHBLoan and comes back in the
                    // HBLoanInterest column.
                    params1.Add("@InterestHBLoan", DbType.String, objAllowancesBO.InterestHBLoan, ParameterDirection.Input);
                    params1.Add("@UploadProof", DbType.String, objAllowancesBO.UploadProof, ParameterDirection.Input);
                    params1.Add("@PropertyStatus", DbType.String, objAllowancesBO.PropertyStatus, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    // get nulls all fifteen detail parameters, year included.
                    params1.Add("@LoanAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LoanCategory", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@PossesionTaken", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@PropertyAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LoanAvailedDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Year", DbType.String, DBNull.Value, ParameterDirection.Input);                    
                    params1.Add("@PossessionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LanderName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LenderAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LenderPan", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LoanPurpose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@InterestHBLoan", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@UploadProof", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@PropertyStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateSection24b", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objSection24 = new List<Section24>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Sixteen columns are read. Id and StaffId are integers and the rest
                            // is text, including both dates as the database renders them.
                            objSection24.Add(new Section24()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                Year = Convert.ToString(dtrow["Year"]),
                                PossessionTaken = Convert.ToString(dtrow["PossessionTaken"]),
                                PossessionDate = Convert.ToString(dtrow["PossessionDate"]),
                                PropertyAddress = Convert.ToString(dtrow["PropertyAddress"]),
                                LoanAvailedDate = Convert.ToString(dtrow["LoanAvailedDate"]),
                                LoanAmount = Convert.ToString(dtrow["LoanAmount"]),
                                LoanProviderCategory = Convert.ToString(dtrow["LoanProviderCategory"]),
                                LenderName = Convert.ToString(dtrow["LenderName"]),
                                LenderAddress = Convert.ToString(dtrow["LenderAddress"]),
                                LenderPan = Convert.ToString(dtrow["LenderPan"]),
                                LoanPurpose = Convert.ToString(dtrow["LoanPurpose"]),
                                PropertyStatus = Convert.ToString(dtrow["PropertyStatus"]),
                                UploadProofFile24b = Convert.ToString(dtrow["UploadProofFile24b"]),
                                HBLoanInterest = Convert.ToString(dtrow["HBLoanInterest"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // Returned under Section24, with RecordCount set to the row count.
                        lstresponse.Add(new AllowancesBO { Section24 = objSection24 });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds the rows returned by SaveUpdateSection80TTA, replaced on each call.
        /// </summary>
        public List<Section80TTA> objSection80TTA { get; set; }
        /// <summary>
        /// Smallest of the declaration records: savings account interest and TDS on other income
        /// for a staff member and year.
        /// </summary>
        public ResponseAllowancesBO SaveUpdateSection80TTA(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    // Only two amounts and CreatedBy are sent on saveupdate, all as strings.
                    params1.Add("@TDSDeductOnOtherInc", DbType.String, objAllowancesBO.TDSDeductOnOtherInc, ParameterDirection.Input);
                    params1.Add("@SavingACInterest", DbType.String, objAllowancesBO.SavingACInterest, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    params1.Add("@TDSDeductOnOtherInc", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@SavingACInterest", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateSection80TTA", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objSection80TTA = new List<Section80TTA>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Each row carries id, staff, year and the two amounts; the amounts
                            // become empty strings when NULL.
                            objSection80TTA.Add(new Section80TTA()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                year = Convert.ToString(dtrow["year"]),
                                SavingACInterest = Convert.ToString(dtrow["SavingACInterest"]),
                                TDSDeductOnOtherInc = Convert.ToString(dtrow["TDSDeductOnOtherInc"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { Section80TTA = objSection80TTA });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds the rows returned by SaveUpdateChildrenLTA, replaced on each call.
        /// </summary>
        public List<ChildrenLTA> objChildrenLTA { get; set; }
        /// <summary>
        /// Saves or reads a staff member's children and LTA declaration for a year, including proof
        /// file names.
        /// </summary>
        public ResponseAllowancesBO SaveUpdateChildrenLTA(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    // saveupdate sends NoOfSchool as an Int32; the declaration, proof and file
                    // fields go as strings.
                    params1.Add("@NoOfSchool", DbType.Int32, objAllowancesBO.NoOfSchool, ParameterDirection.Input);
                    params1.Add("@LTADeclaration", DbType.String, objAllowancesBO.LTADeclaration, ParameterDirection.Input);
                    params1.Add("@LTAProof", DbType.String, objAllowancesBO.LTAProof, ParameterDirection.Input);
                    params1.Add("@ProofFile", DbType.String, objAllowancesBO.ProofFile, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    // get sends null for all five detail parameters.
                    params1.Add("@NoOfSchool", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LTADeclaration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LTAProof", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@ProofFile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateChildrenLTA", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objChildrenLTA = new List<ChildrenLTA>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // NoOfSchool is converted to an int, so a NULL count in any row makes
                            // the call fail into the catch block.
                            objChildrenLTA.Add(new ChildrenLTA()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                year = Convert.ToString(dtrow["year"]),
                                NoOfSchool = Convert.ToInt32(dtrow["NoOfSchool"]),
                                LTADeclaration = Convert.ToString(dtrow["LTADeclaration"]),
                                LTAProof = Convert.ToString(dtrow["LTAProof"]),
                                ProofFile = Convert.ToString(dtrow["ProofFile"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { ChildrenLTA = objChildrenLTA });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds the rows returned by SaveUpdateSection10, replaced on each call.
        /// </summary>
        public List<Section10> objSection10 { get; set; }
        /// <summary>
        /// Saves or reads earned leave, gratuity, the LessAllowance figure and an Other amount for
        /// a staff member and year.
        /// </summary>
        public ResponseAllowancesBO SaveUpdateSection10(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    // All four amounts are sent as strings, and no conversion or validation
                    // happens in this method.
                    params1.Add("@EarnedLeave", DbType.String, objAllowancesBO.EarnedLeave, ParameterDirection.Input);
                    params1.Add("@Gratuity", DbType.String, objAllowancesBO.Gratuity, ParameterDirection.Input);
                    params1.Add("@LessAllowance", DbType.String, objAllowancesBO.LessAllowance, ParameterDirection.Input);
                    params1.Add("@Other", DbType.String, objAllowancesBO.Other, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    params1.Add("@EarnedLeave", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Gratuity", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@LessAllowance", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Other", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateSection10", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objSection10 = new List<Section10>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Amounts come back as text exactly as the procedure returns them;
                            // only Id and StaffId are integers.
                            objSection10.Add(new Section10()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                year = Convert.ToString(dtrow["year"]),
                                EarnedLeave = Convert.ToString(dtrow["EarnedLeave"]),
                                Gratuity = Convert.ToString(dtrow["Gratuity"]),
                                LessAllowance = Convert.ToString(dtrow["LessAllowance"]),
                                Other = Convert.ToString(dtrow["Other"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { Section10 = objSection10 });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds the rows returned by SaveUpdateOtherIncome, replaced on each call.
        /// </summary>
        public List<OtherIncome> objOtherIncome { get; set; }
        /// <summary>
        /// Saves or reads other income for a staff member and year: IncomeFromCBSE, savings account
        /// interest, FDR interest and an Other amount.
        /// </summary>
        public ResponseAllowancesBO SaveUpdateOtherIncome(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    // On saveupdate the four income fields are sent as strings; on get they go as
                    // null.
                    params1.Add("@IncomeFromCBSE", DbType.String, objAllowancesBO.IncomeFromCBSE, ParameterDirection.Input);
                    params1.Add("@SavingACInterest", DbType.String, objAllowancesBO.SavingACInterest, ParameterDirection.Input);
                    params1.Add("@FDRInterest", DbType.String, objAllowancesBO.FDRInterest, ParameterDirection.Input);
                    params1.Add("@Other", DbType.String, objAllowancesBO.Other, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    params1.Add("@IncomeFromCBSE", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@SavingACInterest", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@FDRInterest", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Other", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateOtherIncome", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objOtherIncome = new List<OtherIncome>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Rows map one-to-one onto OtherIncome, with Id and StaffId as
                            // integers.
                            objOtherIncome.Add(new OtherIncome()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                year = Convert.ToString(dtrow["year"]),
                                IncomeFromCBSE = Convert.ToString(dtrow["IncomeFromCBSE"]),
                                SavingACInterest = Convert.ToString(dtrow["SavingACInterest"]),
                                FDRInterest = Convert.ToString(dtrow["FDRInterest"]),
                                Other = Convert.ToString(dtrow["Other"]),
                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        lstresponse.Add(new AllowancesBO { OtherIncome = objOtherIncome });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Holds the investment rows returned by GetSection80C, replaced on each call.
        /// </summary>
        public List<Section80C> objSection80C { get; set; }
        /// <summary>
        /// Read-only fetch of the 80C investment row for a staff member and year. Each row bundles
        /// three ids (ProofId, UploadId, DeclarationId) and 29 each of numbered Proof, Declaration
        /// and UploadFile80C columns.
        /// </summary>
        public ResponseAllowancesBO GetSection80C(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "Investmentlist" };
                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                // Year is sent as a string, alongside branch and staff as Int32.
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "GetSection80C", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objSection80C = new List<Section80C>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Id, StaffId and the three group ids are integer conversions, so a
                            // row missing any of them fails the call. The 87 numbered columns (29
                            // times 3) become strings, empty when NULL.
                            objSection80C.Add(new Section80C()
                            {
                                Id = Convert.ToInt32(dtrow["Id"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                year = Convert.ToString(dtrow["year"]),
                                ProofId = Convert.ToInt32(dtrow["ProofId"]),
                                UploadId = Convert.ToInt32(dtrow["UploadId"]),
                                DeclarationId = Convert.ToInt32(dtrow["DeclarationId"]),
                                Proof1 = Convert.ToString(dtrow["Proof1"]),
                                Proof2 = Convert.ToString(dtrow["Proof2"]),
                                Proof3 = Convert.ToString(dtrow["Proof3"]),
                                Proof4 = Convert.ToString(dtrow["Proof4"]),
                                Proof5 = Convert.ToString(dtrow["Proof5"]),
                                Proof6 = Convert.ToString(dtrow["Proof6"]),
                                Proof7 = Convert.ToString(dtrow["Proof7"]),
                                Proof8 = Convert.ToString(dtrow["Proof8"]),
                                Proof9 = Convert.ToString(dtrow["Proof9"]),
                                Proof10 = Convert.ToString(dtrow["Proof10"]),
                                Proof11 = Convert.ToString(dtrow["Proof11"]),
                                Proof12 = Convert.ToString(dtrow["Proof12"]),
                                Proof13 = Convert.ToString(dtrow["Proof13"]),
                                Proof14 = Convert.ToString(dtrow["Proof14"]),
                                Proof15 = Convert.ToString(dtrow["Proof15"]),
                                Proof16 = Convert.ToString(dtrow["Proof16"]),
                                Proof17 = Convert.ToString(dtrow["Proof17"]),
                                Proof18 = Convert.ToString(dtrow["Proof18"]),
                                Proof19 = Convert.ToString(dtrow["Proof19"]),
                                Proof20 = Convert.ToString(dtrow["Proof20"]),
                                Proof21 = Convert.ToString(dtrow["Proof21"]),
                                Proof22 = Convert.ToString(dtrow["Proof22"]),
                                Proof23 = Convert.ToString(dtrow["Proof23"]),
                                Proof24 = Convert.ToString(dtrow["Proof24"]),
                                Proof25 = Convert.ToString(dtrow["Proof25"]),
                                Proof26 = Convert.ToString(dtrow["Proof26"]),
                                Proof27 = Convert.ToString(dtrow["Proof27"]),
                                Proof28 = Convert.ToString(dtrow["Proof28"]),
                                Proof29 = Convert.ToString(dtrow["Proof29"]),
                                Declaration1 = Convert.ToString(dtrow["Declaration1"]),
                                Declaration2 = Convert.ToString(dtrow["Declaration2"]),
                                Declaration3 = Convert.ToString(dtrow["Declaration3"]),
                                Declaration4 = Convert.ToString(dtrow["Declaration4"]),
                                Declaration5 = Convert.ToString(dtrow["Declaration5"]),
                                Declaration6 = Convert.ToString(dtrow["Declaration6"]),
                                Declaration7 = Convert.ToString(dtrow["Declaration7"]),
                                Declaration8 = Convert.ToString(dtrow["Declaration8"]),
                                Declaration9 = Convert.ToString(dtrow["Declaration9"]),
                                Declaration10 = Convert.ToString(dtrow["Declaration10"]),
                                Declaration11 = Convert.ToString(dtrow["Declaration11"]),
                                Declaration12 = Convert.ToString(dtrow["Declaration12"]),
                                Declaration13 = Convert.ToString(dtrow["Declaration13"]),
                                Declaration14 = Convert.ToString(dtrow["Declaration14"]),
                                Declaration15 = Convert.ToString(dtrow["Declaration15"]),
                                Declaration16 = Convert.ToString(dtrow["Declaration16"]),
                                Declaration17 = Convert.ToString(dtrow["Declaration17"]),
                                Declaration18 = Convert.ToString(dtrow["Declaration18"]),
                                Declaration19 = Convert.ToString(dtrow["Declaration19"]),
                                Declaration20 = Convert.ToString(dtrow["Declaration20"]),
                                Declaration21 = Convert.ToString(dtrow["Declaration21"]),
                                Declaration22 = Convert.ToString(dtrow["Declaration22"]),
                                Declaration23 = Convert.ToString(dtrow["Declaration23"]),
                                Declaration24 = Convert.ToString(dtrow["Declaration24"]),
                                Declaration25 = Convert.ToString(dtrow["Declaration25"]),
                                Declaration26 = Convert.ToString(dtrow["Declaration26"]),
                                Declaration27 = Convert.ToString(dtrow["Declaration27"]),
                                Declaration28 = Convert.ToString(dtrow["Declaration28"]),
                                Declaration29 = Convert.ToString(dtrow["Declaration29"]),
                                UploadFile80C1 = Convert.ToString(dtrow["UploadFile80C1"]),
                                UploadFile80C2 = Convert.ToString(dtrow["UploadFile80C2"]),
                                UploadFile80C3 = Convert.ToString(dtrow["UploadFile80C3"]),
                                UploadFile80C4 = Convert.ToString(dtrow["UploadFile80C4"]),
                                UploadFile80C5 = Convert.ToString(dtrow["UploadFile80C5"]),
                                UploadFile80C6 = Convert.ToString(dtrow["UploadFile80C6"]),
                                UploadFile80C7 = Convert.ToString(dtrow["UploadFile80C7"]),
                                UploadFile80C8 = Convert.ToString(dtrow["UploadFile80C8"]),
                                UploadFile80C9 = Convert.ToString(dtrow["UploadFile80C9"]),
                                UploadFile80C10 = Convert.ToString(dtrow["UploadFile80C10"]),
                                UploadFile80C11 = Convert.ToString(dtrow["UploadFile80C11"]),
                                UploadFile80C12 = Convert.ToString(dtrow["UploadFile80C12"]),
                                UploadFile80C13 = Convert.ToString(dtrow["UploadFile80C13"]),
                                UploadFile80C14 = Convert.ToString(dtrow["UploadFile80C14"]),
                                UploadFile80C15 = Convert.ToString(dtrow["UploadFile80C15"]),
                                UploadFile80C16 = Convert.ToString(dtrow["UploadFile80C16"]),
                                UploadFile80C17 = Convert.ToString(dtrow["UploadFile80C17"]),
                                UploadFile80C18 = Convert.ToString(dtrow["UploadFile80C18"]),
                                UploadFile80C19 = Convert.ToString(dtrow["UploadFile80C19"]),
                                UploadFile80C20 = Convert.ToString(dtrow["UploadFile80C20"]),
                                UploadFile80C21 = Convert.ToString(dtrow["UploadFile80C21"]),
                                UploadFile80C22 = Convert.ToString(dtrow["UploadFile80C22"]),
                                UploadFile80C23 = Convert.ToString(dtrow["UploadFile80C23"]),
                                UploadFile80C24 = Convert.ToString(dtrow["UploadFile80C24"]),
                                UploadFile80C25 = Convert.ToString(dtrow["UploadFile80C25"]),
                                UploadFile80C26 = Convert.ToString(dtrow["UploadFile80C26"]),
                                UploadFile80C27 = Convert.ToString(dtrow["UploadFile80C27"]),
                                UploadFile80C28 = Convert.ToString(dtrow["UploadFile80C28"]),
                                UploadFile80C29 = Convert.ToString(dtrow["UploadFile80C29"]),



                            });
                        }
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // Returned under Section80C, with RecordCount equal to the number of
                        // investment rows.
                        lstresponse.Add(new AllowancesBO { Section80C = objSection80C });
                        objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseAllowancesBO.responseCode = responseCode;
                        objResponseAllowancesBO.responseMessage = responseMessage;
                        objResponseAllowancesBO.responseObject = lstresponse;
                    }
                    else
                    {
                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        objResponseAllowancesBO.responseCode = "0";
                        objResponseAllowancesBO.responseMessage = "No record exist";
                        objResponseAllowancesBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }

        /// <summary>
        /// Writes the 80C investment data as three table-valued parameters: declarations, uploaded
        /// file names and proofs. It then returns only the procedure's code and message, without a
        /// list.
        /// </summary>
        public ResponseAllowancesBO SaveUpdateSection80C(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "Investmentlist" };

                // Thirty columns: DeclarationId followed by Declaration1 to Declaration29.
                // Columns.Add(name) creates string columns, and their order must match the table
                // type the procedure declares. The three tables are built before Action is
                // checked, so DeclarationList, UploadList and ProofList must be non-null even for
                // get.
                DataTable DtDeclaration = new DataTable();
                DtDeclaration.Columns.Add("DeclarationId");
                DtDeclaration.Columns.Add("Declaration1");
                DtDeclaration.Columns.Add("Declaration2");
                DtDeclaration.Columns.Add("Declaration3");
                DtDeclaration.Columns.Add("Declaration4");
                DtDeclaration.Columns.Add("Declaration5");
                DtDeclaration.Columns.Add("Declaration6");
                DtDeclaration.Columns.Add("Declaration7");
                DtDeclaration.Columns.Add("Declaration8");
                DtDeclaration.Columns.Add("Declaration9");
                DtDeclaration.Columns.Add("Declaration10");
                DtDeclaration.Columns.Add("Declaration11");
                DtDeclaration.Columns.Add("Declaration12");
                DtDeclaration.Columns.Add("Declaration13");
                DtDeclaration.Columns.Add("Declaration14");
                DtDeclaration.Columns.Add("Declaration15");
                DtDeclaration.Columns.Add("Declaration16");
                DtDeclaration.Columns.Add("Declaration17");
                DtDeclaration.Columns.Add("Declaration18");
                DtDeclaration.Columns.Add("Declaration19");
                DtDeclaration.Columns.Add("Declaration20");
                DtDeclaration.Columns.Add("Declaration21");
                DtDeclaration.Columns.Add("Declaration22");
                DtDeclaration.Columns.Add("Declaration23");
                DtDeclaration.Columns.Add("Declaration24");
                DtDeclaration.Columns.Add("Declaration25");
                DtDeclaration.Columns.Add("Declaration26");
                DtDeclaration.Columns.Add("Declaration27");
                DtDeclaration.Columns.Add("Declaration28");
                DtDeclaration.Columns.Add("Declaration29");
                foreach (var id in objAllowancesBO.DeclarationList)
                {
                    // One row per DeclarationList entry, with values in column order; a list of
                    // two entries gives a two-row table.
                    DtDeclaration.Rows.Add(id.DeclarationId, id.Declaration1, id.Declaration2, id.Declaration3, id.Declaration4, id.Declaration5,
                        id.Declaration6, id.Declaration7, id.Declaration8, id.Declaration9, id.Declaration10, id.Declaration11, id.Declaration12
                        , id.Declaration13, id.Declaration14, id.Declaration15, id.Declaration16, id.Declaration17, id.Declaration18, id.Declaration19
                        , id.Declaration20, id.Declaration21, id.Declaration22, id.Declaration23, id.Declaration24, id.Declaration25, id.Declaration26
                        , id.Declaration27, id.Declaration28, id.Declaration29);
                }

                // Same shape as the declaration table: UploadId followed by UploadFile80C1 to
                // UploadFile80C29.
                DataTable DtUploadFile80C = new DataTable();
                DtUploadFile80C.Columns.Add("UploadId");
                DtUploadFile80C.Columns.Add("UploadFile80C1");
                DtUploadFile80C.Columns.Add("UploadFile80C2");
                DtUploadFile80C.Columns.Add("UploadFile80C3");
                DtUploadFile80C.Columns.Add("UploadFile80C4");
                DtUploadFile80C.Columns.Add("UploadFile80C5");
                DtUploadFile80C.Columns.Add("UploadFile80C6");
                DtUploadFile80C.Columns.Add("UploadFile80C7");
                DtUploadFile80C.Columns.Add("UploadFile80C8");
                DtUploadFile80C.Columns.Add("UploadFile80C9");
                DtUploadFile80C.Columns.Add("UploadFile80C10");
                DtUploadFile80C.Columns.Add("UploadFile80C11");
                DtUploadFile80C.Columns.Add("UploadFile80C12");
                DtUploadFile80C.Columns.Add("UploadFile80C13");
                DtUploadFile80C.Columns.Add("UploadFile80C14");
                DtUploadFile80C.Columns.Add("UploadFile80C15");
                DtUploadFile80C.Columns.Add("UploadFile80C16");
                DtUploadFile80C.Columns.Add("UploadFile80C17");
                DtUploadFile80C.Columns.Add("UploadFile80C18");
                DtUploadFile80C.Columns.Add("UploadFile80C19");
                DtUploadFile80C.Columns.Add("UploadFile80C20");
                DtUploadFile80C.Columns.Add("UploadFile80C21");
                DtUploadFile80C.Columns.Add("UploadFile80C22");
                DtUploadFile80C.Columns.Add("UploadFile80C23");
                DtUploadFile80C.Columns.Add("UploadFile80C24");
                DtUploadFile80C.Columns.Add("UploadFile80C25");
                DtUploadFile80C.Columns.Add("UploadFile80C26");
                DtUploadFile80C.Columns.Add("UploadFile80C27");
                DtUploadFile80C.Columns.Add("UploadFile80C28");
                DtUploadFile80C.Columns.Add("UploadFile80C29");

                foreach (var id in objAllowancesBO.UploadList)
                {
                    // Each UploadList entry adds one row of its id and 29 file names in order.
                    DtUploadFile80C.Rows.Add(id.UploadId, id.UploadFile80C1, id.UploadFile80C2, id.UploadFile80C3, id.UploadFile80C4, id.UploadFile80C5,
                        id.UploadFile80C6, id.UploadFile80C7, id.UploadFile80C8, id.UploadFile80C9, id.UploadFile80C10, id.UploadFile80C11,
                        id.UploadFile80C12, id.UploadFile80C13, id.UploadFile80C14, id.UploadFile80C15, id.UploadFile80C16, id.UploadFile80C17,
                        id.UploadFile80C18, id.UploadFile80C19, id.UploadFile80C20, id.UploadFile80C21, id.UploadFile80C22, id.UploadFile80C23,
                        id.UploadFile80C24, id.UploadFile80C25, id.UploadFile80C26, id.UploadFile80C27, id.UploadFile80C28, id.UploadFile80C29);
                }


                // ProofId followed by Proof1 to Proof29, again as string columns.
                DataTable DtProof = new DataTable();
                DtProof.Columns.Add("ProofId");
                DtProof.Columns.Add("Proof1");
                DtProof.Columns.Add("Proof2");
                DtProof.Columns.Add("Proof3");
                DtProof.Columns.Add("Proof4");
                DtProof.Columns.Add("Proof5");
                DtProof.Columns.Add("Proof6");
                DtProof.Columns.Add("Proof7");
                DtProof.Columns.Add("Proof8");
                DtProof.Columns.Add("Proof9");
                DtProof.Columns.Add("Proof10");
                DtProof.Columns.Add("Proof11");
                DtProof.Columns.Add("Proof12");
                DtProof.Columns.Add("Proof13");
                DtProof.Columns.Add("Proof14");
                DtProof.Columns.Add("Proof15");
                DtProof.Columns.Add("Proof16");
                DtProof.Columns.Add("Proof17");
                DtProof.Columns.Add("Proof18");
                DtProof.Columns.Add("Proof19");
                DtProof.Columns.Add("Proof20");
                DtProof.Columns.Add("Proof21");
                DtProof.Columns.Add("Proof22");
                DtProof.Columns.Add("Proof23");
                DtProof.Columns.Add("Proof24");
                DtProof.Columns.Add("Proof25");
                DtProof.Columns.Add("Proof26");
                DtProof.Columns.Add("Proof27");
                DtProof.Columns.Add("Proof28");
                DtProof.Columns.Add("Proof29");
                foreach (var id in objAllowancesBO.ProofList)
                {
                    // Each ProofList entry becomes one row of 30 values.
                    DtProof.Rows.Add(id.ProofId, id.Proof1, id.Proof2, id.Proof3, id.Proof4, id.Proof5, id.Proof6, id.Proof7, id.Proof8, id.Proof9, id.Proof10,
                        id.Proof11, id.Proof12, id.Proof13, id.Proof14, id.Proof15, id.Proof16, id.Proof17, id.Proof18, id.Proof19, id.Proof20,
                        id.Proof21, id.Proof22, id.Proof23, id.Proof24, id.Proof25, id.Proof26, id.Proof27, id.Proof28, id.Proof29);
                }


                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@StaffId", DbType.Int32, objAllowancesBO.StaffId, ParameterDirection.Input);
                params1.Add("@Year", DbType.String, objAllowancesBO.Year, ParameterDirection.Input);
                if (objAllowancesBO.Action.ToLower() == "saveupdate")
                {
                    // Only saveupdate attaches the three tables. get sends DBNull.Value for each
                    // structured parameter and a null CreatedBy.
                    params1.AddSQL("@Declaration", SqlDbType.Structured, DtDeclaration, ParameterDirection.Input);
                    params1.AddSQL("@Proof", SqlDbType.Structured, DtProof, ParameterDirection.Input);
                    params1.AddSQL("@UploadFile80C", SqlDbType.Structured, DtUploadFile80C, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, objAllowancesBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "get")
                {
                    params1.AddSQL("@Declaration", SqlDbType.Structured, DBNull.Value, ParameterDirection.Input);
                    params1.AddSQL("@Proof", SqlDbType.Structured, DBNull.Value, ParameterDirection.Input);
                    params1.AddSQL("@UploadFile80C", SqlDbType.Structured, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result set is not read back; only the two output values are used.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateSection80C", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                // The response carries just the output code and message, whichever action ran.
                // responseObject and RecordCount are not set here.
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = responseCode;
                objResponseAllowancesBO.responseMessage = responseMessage;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }


        /// <summary>
        /// Lists the salary setup of every staff member in a branch: basic pay, allowances, monthly
        /// TDS, advance and security totals with their monthly instalments, and two other-allowance
        /// and two other-deduction slots.
        /// </summary>
        public ResponseAllowancesBO GetStaffSalaryCommon(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StaffSalaryDetails" };

                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");


                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                // Branch is the only input; no month or staff filter is sent.
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);               
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "Salary.GetsalaryEntryCommon", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count > 0)
                    {
                        foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                        {
                            // Every numeric column goes through Convert.ToInt32, including the
                            // txtOther slots. A NULL throws, and a decimal value is rounded to the
                            // nearest integer with ties to even: 2500.5 becomes 2500 while 2501.5
                            // becomes 2502.
                            objStaffSalaryDetails.Add(new StaffSalaryDetails()
                            {
                                BranchId = Convert.ToInt32(dtrow["BranchId"]),
                                StaffId = Convert.ToInt32(dtrow["StaffId"]),
                                StaffName = Convert.ToString(dtrow["StaffName"]),
                                DesignationName = Convert.ToString(dtrow["DesignationName"]),
                                StaffType = Convert.ToString(dtrow["StaffType"]),
                                BasicSalary = Convert.ToInt32(dtrow["BasicSalary"]),
                                HMAll = Convert.ToInt32(dtrow["HMAll"]),
                                BoardingAll = Convert.ToInt32(dtrow["BoardingAll"]),
                                TDSPerMonth = Convert.ToInt32(dtrow["TDSPerMonth"]),
                                TotalAdvance = Convert.ToInt32(dtrow["TotalAdvance"]),
                                AdvancePerMonth = Convert.ToInt32(dtrow["AdvancePerMonth"]),
                                TotalSecurity = Convert.ToInt32(dtrow["TotalSecurity"]),
                                SecurityPerMonth = Convert.ToInt32(dtrow["SecurityPerMonth"]),
                                txtOtherAllowance1 = Convert.ToInt32(dtrow["txtOtherAllowance1"]),
                                txtOtherAllowance2 = Convert.ToInt32(dtrow["txtOtherAllowance2"]),
                                txtOtherdeduction1 = Convert.ToInt32(dtrow["txtOtherdeduction1"]),
                                txtOtherdeduction2 = Convert.ToInt32(dtrow["txtOtherdeduction2"]),
                            });
                        }
                        ObjResponseBO = new ResponseAllowancesBO();
                        List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                        // Returned under StaffSalaryDetail, with one entry per staff row.
                        lstresponse.Add(new AllowancesBO { StaffSalaryDetail = objStaffSalaryDetails });
                        ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        ObjResponseBO.responseCode = responseCode;
                        ObjResponseBO.responseMessage = responseMessage;
                        ObjResponseBO.responseObject = lstresponse;
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Returns the month's salary report for a branch as JSON text instead of typed objects.
        /// The first table is serialized whole with Json.NET, so its columns reach the caller as
        /// the procedure names them.
        /// </summary>
        public ResponseAllowancesBO GetStaffSalaryReportCommon(AllowancesBO objAllowancesBO)
        {
            // The response object is created up front because the code after the row check only
            // sets properties on it.
            ResponseAllowancesBO ObjResponseBO = new ResponseAllowancesBO();
            try
            {
                string dbconstring;
                string json_string = string.Empty;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StaffSalaryDetails" };

                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");


                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@MonthId", DbType.Int32, objAllowancesBO.MonthId, ParameterDirection.Input);
                // Staff type goes as a string and employee status as Int32, next to branch and
                // month.
                params1.Add("@StaffType", DbType.String, objAllowancesBO.StaffType, ParameterDirection.Input);
                params1.Add("@EmployeeStatus", DbType.Int32, objAllowancesBO.EmployeeStatus, ParameterDirection.Input);

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[StaffSalaryReportCommon]", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // JsonConvert writes the DataTable as a JSON array with one object per row
                        // keyed by column name: two rows give [{...},{...}].
                        json_string = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                    // The response is completed after the row check in both cases. dtasstring
                    // holds the JSON, or an empty string when there were no rows. responseCode,
                    // responseMessage and RecordCount come from the procedure's outputs and the
                    // table's row count.
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    lstresponse.Add(new AllowancesBO { dtasstring = json_string });
                    ObjResponseBO.responseCode = responseCode;
                    ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    ObjResponseBO.responseObject = lstresponse;
                    ObjResponseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Same flow and parameters as GetStaffSalaryReportCommon, run against
        /// [salary].[EPFReportExcel]. The JSON holds whatever columns that procedure returns.
        /// </summary>
        public ResponseAllowancesBO GetEPFSalaryExcel(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = new ResponseAllowancesBO();
            try
            {
                string dbconstring;
                string json_string = string.Empty;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StaffSalaryDetails" };

                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");


                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@MonthId", DbType.Int32, objAllowancesBO.MonthId, ParameterDirection.Input);
                params1.Add("@StaffType", DbType.String, objAllowancesBO.StaffType, ParameterDirection.Input);
                params1.Add("@EmployeeStatus", DbType.Int32, objAllowancesBO.EmployeeStatus, ParameterDirection.Input);

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The bracketed schema and procedure name is passed as written.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[EPFReportExcel]", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // The whole first table is serialized in one step; no column is picked or
                        // renamed.
                        json_string = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                    // As in the report method, dtasstring is the JSON text or empty, and the
                    // output code and message are copied afterwards.
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    lstresponse.Add(new AllowancesBO { dtasstring = json_string });
                    ObjResponseBO.responseCode = responseCode;
                    ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    ObjResponseBO.responseObject = lstresponse;
                    ObjResponseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Like the common report but without a month. Branch, staff type and employee status
        /// select the rows, which are returned as JSON.
        /// </summary>
        public ResponseAllowancesBO GetStaffSalarySlip(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = new ResponseAllowancesBO();
            try
            {
                string dbconstring;
                string json_string = string.Empty;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StaffSalaryDetails" };

                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");


                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                // Three filters only: branch, staff type and employee status.
                params1.Add("@StaffType", DbType.String, objAllowancesBO.StaffType, ParameterDirection.Input);
                params1.Add("@EmployeeStatus", DbType.Int32, objAllowancesBO.EmployeeStatus, ParameterDirection.Input);

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[StaffSalarySlipStaff]", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // The serialized table is the caller's only view of the data, and no typed
                        // list is built.
                        json_string = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                    // The single AllowancesBO carries the JSON string, and RecordCount is the row
                    // count of the first table.
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    lstresponse.Add(new AllowancesBO { dtasstring = json_string });
                    ObjResponseBO.responseCode = responseCode;
                    ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    ObjResponseBO.responseObject = lstresponse;
                    ObjResponseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// JSON version of the salary slip for the staff ids listed in StaffSalaryDetail and the
        /// given month. The two result tables are serialized separately into dtasstring and
        /// dtasstring2.
        /// </summary>
        public ResponseAllowancesBO GetstaffSalarySlipRecord(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = null;
            try
            {
                string dbconstring;
                string json_string = string.Empty;
                string json_string2 = string.Empty;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StaffSalaryDetails", "AppSettingList1" };

                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");

                // Each listed entry contributes its StaffId to the table-valued parameter; other
                // fields are ignored.
                foreach (StaffSalaryDetails id in objAllowancesBO.StaffSalaryDetail)
                {
                    dtStaffId.Rows.Add(id.StaffId);
                }

                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@MonthId", DbType.Int32, objAllowancesBO.MonthId, ParameterDirection.Input);
                // The ids table is sent next to branch and month, under the @lstStaffId name used
                // by the other slip readers.
                params1.AddSQL("@lstStaffId", SqlDbType.Structured, dtStaffId, ParameterDirection.Input);

                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[GetSalarySliprecord]", objDataSet, Tablenames, params1);

                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    // Each table is serialized only when it has rows, and an empty one leaves its
                    // string empty. Both result sets must exist, because Tables[1] is indexed
                    // directly.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        json_string = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                     
                    }
                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {
                        json_string2 = JsonConvert.SerializeObject(objDataSet.Tables[1]);

                    }
                    // The output parameters are never read back, so responseCode and
                    // responseMessage stay unset on success. RecordCount counts the first table
                    // only.
                    ObjResponseBO = new ResponseAllowancesBO();
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    lstresponse.Add(new AllowancesBO { dtasstring = json_string, dtasstring2 = json_string2 });
                    ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    ObjResponseBO.responseObject = lstresponse;
                }
                else
                {
                    ObjResponseBO = new ResponseAllowancesBO();
                    ObjResponseBO.responseCode = "0";
                    ObjResponseBO.responseMessage = "No record exist";
                    ObjResponseBO.responseObject = null;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Returns, as JSON, the student list from [valbefen].[GetAssignOptionFeeStudentList] for a
        /// branch, month, class, section and fee. It uses the same serialize-the-first-table flow
        /// as the report methods.
        /// </summary>
        public ResponseAllowancesBO GetAssignOptionalFeeStudentList(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = new ResponseAllowancesBO();
            try
            {
                string dbconstring;
                string json_string = string.Empty;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StudentList" };


                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@MonthId", DbType.Int32, objAllowancesBO.MonthId, ParameterDirection.Input);                
                // Class, section and fee ids are all sent as Int32 beside branch and month.
                params1.Add("@ClassId", DbType.Int32, objAllowancesBO.ClassId, ParameterDirection.Input);
                params1.Add("@SectionId", DbType.Int32, objAllowancesBO.SectionId, ParameterDirection.Input);
                params1.Add("@FeeId", DbType.Int32, objAllowancesBO.FeeId, ParameterDirection.Input);


                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[GetAssignOptionFeeStudentList]", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // The student rows are serialized as they come, one JSON object per row.
                        json_string = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                    // Filled as in the other JSON methods: the string, the row count and the
                    // procedure's code and message.
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    lstresponse.Add(new AllowancesBO { dtasstring = json_string });
                    ObjResponseBO.responseCode = responseCode;
                    ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    ObjResponseBO.responseObject = lstresponse;
                    ObjResponseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        /// <summary>
        /// Status report for a branch and month, returned as JSON of the first table.
        /// </summary>
        public ResponseAllowancesBO StaffSalaryStatusReport(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO ObjResponseBO = new ResponseAllowancesBO();
            try
            {
                string dbconstring;
                string json_string = string.Empty;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();

                string[] Tablenames = new string[] { "StaffSalaryDetails" };

                DataTable dtStaffId = new DataTable();
                dtStaffId.Columns.Add("StaffId");


                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                // Month is the only filter besides branch.
                params1.Add("@MonthId", DbType.Int32, objAllowancesBO.MonthId, ParameterDirection.Input);


                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[StaffSalaryStatusReport]", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                objStaffSalaryDetails = new List<StaffSalaryDetails>();
                objAllDetails = new List<AllDetails>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // An empty table leaves the JSON string empty; otherwise every row and
                        // column is included.
                        json_string = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    else
                    {
                        ObjResponseBO = new ResponseAllowancesBO();
                        ObjResponseBO.responseCode = "0";
                        ObjResponseBO.responseMessage = "No record exist";
                        ObjResponseBO.responseObject = null;
                    }
                    List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                    lstresponse.Add(new AllowancesBO { dtasstring = json_string });
                    ObjResponseBO.responseCode = responseCode;
                    ObjResponseBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    ObjResponseBO.responseObject = lstresponse;
                    ObjResponseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                ObjResponseBO = new ResponseAllowancesBO();
                ObjResponseBO.responseCode = "0";
                ObjResponseBO.responseMessage = e.Message;
                ObjResponseBO.responseObject = null;
            }
            return ObjResponseBO;
        }

        public ResponseAllowancesBO SaveUpdateDeleteGetEarningDeductionAllowancesLatest(AllowancesBO objAllowancesBO)
        {
            ResponseAllowancesBO objResponseAllowancesBO = null;
            try
            {
                string dbconstring;
                Hashtable htConfig;
                htConfig = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                dbconstring = htConfig["ConnectionString"].ToString();
                CommandExecutor cmdexec = new CommandExecutor(dbconstring, true);
                DataSet objDataSet = new DataSet();
                string[] Tablenames = new string[] { "AppSettingList", "AppSettingList1" };

                SpParameters params1 = new SpParameters(RdbmsType.SqlServer);
                params1.Add("@Action", DbType.String, objAllowancesBO.Action, ParameterDirection.Input);
                params1.Add("@BranchId", DbType.Int32, objAllowancesBO.BranchId, ParameterDirection.Input);
                params1.Add("@CreatedBy", DbType.Int32, objAllowancesBO.CreatedBy, ParameterDirection.Input);

                if (objAllowancesBO.Action.ToLower() == "saveearning")
                {
                    params1.Add("@AllowancesName", DbType.String, objAllowancesBO.AllowancesName, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Save and update send the request's Priority, IsCalculated and CalculatedOn,
                    // all as strings, after the three base parameters.
                    params1.Add("@Priority", DbType.String, objAllowancesBO.Priority, ParameterDirection.Input);
                    params1.Add("@IsCalculated", DbType.String, objAllowancesBO.IsCalculated, ParameterDirection.Input);
                    params1.Add("@CalculatedOn", DbType.String, objAllowancesBO.CalculatedOn, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "updateearning")
                {
                    params1.Add("@AllowancesName", DbType.String, objAllowancesBO.AllowancesName, ParameterDirection.Input);
                    // An update identifies the row by Id and also sends its active flag and the
                    // three newer fields.
                    params1.Add("@Id", DbType.Int32, objAllowancesBO.Id, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, objAllowancesBO.IsActive, ParameterDirection.Input);
                    params1.Add("@Priority", DbType.String, objAllowancesBO.Priority, ParameterDirection.Input);
                    params1.Add("@IsCalculated", DbType.String, objAllowancesBO.IsCalculated, ParameterDirection.Input);
                    params1.Add("@CalculatedOn", DbType.String, objAllowancesBO.CalculatedOn, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "getearningallowance")
                {
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Priority", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsCalculated", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // The get and delete actions still send CalculatedOn from the request, while
                    // Priority and IsCalculated go as null.
                    params1.Add("@CalculatedOn", DbType.String, objAllowancesBO.CalculatedOn, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "deleteearning")
                {
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // A delete identifies the row by Id alone; name, status, priority and
                    // IsCalculated go as null.
                    params1.Add("@Id", DbType.Int32, objAllowancesBO.Id, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Priority", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsCalculated", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CalculatedOn", DbType.String, objAllowancesBO.CalculatedOn, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "savededuction")
                {
                    // The deduction branches mirror the earning ones; the Action text alone
                    // distinguishes them for the procedure.
                    params1.Add("@AllowancesName", DbType.String, objAllowancesBO.AllowancesName, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Priority", DbType.String, objAllowancesBO.Priority, ParameterDirection.Input);
                    params1.Add("@IsCalculated", DbType.String, objAllowancesBO.IsCalculated, ParameterDirection.Input);
                    params1.Add("@CalculatedOn", DbType.String, objAllowancesBO.CalculatedOn, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "updatededuction")
                {
                    params1.Add("@AllowancesName", DbType.String, objAllowancesBO.AllowancesName, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, objAllowancesBO.Id, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, objAllowancesBO.IsActive, ParameterDirection.Input);
                    params1.Add("@Priority", DbType.String, objAllowancesBO.Priority, ParameterDirection.Input);
                    params1.Add("@IsCalculated", DbType.String, objAllowancesBO.IsCalculated, ParameterDirection.Input);
                    params1.Add("@CalculatedOn", DbType.String, objAllowancesBO.CalculatedOn, ParameterDirection.Input);

                }
                else if (objAllowancesBO.Action.ToLower() == "getdeductionallowance")
                {
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Priority", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsCalculated", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CalculatedOn", DbType.String, objAllowancesBO.CalculatedOn, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "deletededuction")
                {
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, objAllowancesBO.Id, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Priority", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsCalculated", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@CalculatedOn", DbType.String, objAllowancesBO.CalculatedOn, ParameterDirection.Input);
                }
                else if (objAllowancesBO.Action.ToLower() == "getbothallowance")
                {
                    params1.Add("@AllowancesName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    params1.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // As in the older method, the caller's address and the two outputs are added after
                // the branch parameters.
                params1.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                params1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                params1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "Salary.SaveUpdateDeleteGetEarningDeductionAllowancesLatest", objDataSet, Tablenames, params1);
                var responseCode = Convert.ToString(params1.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(params1.GetOutputParamValue("@Rmessage"));
                // All three lists are reset after the call, before mapping, as in the older
                // method.
                objAllowancesList = new List<AllowancesList>();
                objEarningAllowancesList1 = new List<EarningAllowancesList1>();
                objDeductionAllowancesList1 = new List<DeductionAllowancesList1>();
                if (objDataSet != null)
                {
                    if (objAllowancesBO.Action.ToLower() != "getbothallowance")
                    {
                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                            {
                                // Besides the older columns, each row carries Priority,
                                // IsCalculated and CalculatedOn, all as text. Id and BranchId
                                // remain integer conversions that fail the call on NULL.
                                objAllowancesList.Add(new AllowancesList()
                                {
                                    Id = Convert.ToInt32(dtrow["Id"]),
                                    AllowancesName = Convert.ToString(dtrow["AllowancesName"]),
                                    BranchId = Convert.ToInt32(dtrow["BranchId"]),
                                    IsActive = Convert.ToString(dtrow["IsActive"]),
                                    UploadDate = Convert.ToString(dtrow["UploadDate"]),
                                    Priority = Convert.ToString(dtrow["Priority"]),
                                    IsCalculated = Convert.ToString(dtrow["IsCalculated"]),
                                    CalculatedOn = Convert.ToString(dtrow["CalculatedOn"])
                                });
                            }
                            objResponseAllowancesBO = new ResponseAllowancesBO();
                            List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                            // Wrapped as AllowancesList, with RecordCount from the first table.
                            lstresponse.Add(new AllowancesBO { AllowancesList = objAllowancesList });
                            objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                            objResponseAllowancesBO.responseCode = responseCode;
                            objResponseAllowancesBO.responseMessage = responseMessage;
                            objResponseAllowancesBO.responseObject = lstresponse;

                        }
                        else
                        {
                            objResponseAllowancesBO = new ResponseAllowancesBO();
                            objResponseAllowancesBO.responseCode = "0";
                            objResponseAllowancesBO.responseMessage = "No record exist";
                            objResponseAllowancesBO.responseObject = null;
                        }
                    }
                    else
                    {
                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[0].Rows)
                            {
                                // For getbothallowance only the id and name pairs are kept. The
                                // newer columns are not mapped in this shape.
                                objEarningAllowancesList1.Add(new EarningAllowancesList1()
                                {
                                    EarningAllowanceId = Convert.ToInt32(dtrow["Id"]),
                                    EarningAllowanceName = Convert.ToString(dtrow["AllowancesName"])
                                });
                            }
                        }

                        if (objDataSet.Tables.Count > 0)
                        {
                            foreach (DataRow dtrow in objDataSet.Tables[1].Rows)
                            {
                                // Deductions again come from the second result table.
                                objDeductionAllowancesList1.Add(new DeductionAllowancesList1()
                                {
                                    DeductionAllowanceId = Convert.ToInt32(dtrow["Id"]),
                                    DeductionAllowanceName = Convert.ToString(dtrow["AllowancesName"])
                                });
                            }
                        }

                        objResponseAllowancesBO = new ResponseAllowancesBO();
                        {
                            List<AllowancesBO> lstresponse = new List<AllowancesBO>();
                            // Earnings and deductions travel together, and RecordCount counts the
                            // earnings only.
                            lstresponse.Add(new AllowancesBO { EarningAllowancesList1 = objEarningAllowancesList1, DeductionAllowancesList1 = objDeductionAllowancesList1 });
                            objResponseAllowancesBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                            objResponseAllowancesBO.responseCode = responseCode;
                            objResponseAllowancesBO.responseMessage = responseMessage;
                            objResponseAllowancesBO.responseObject = lstresponse;
                        };
                    }
                }
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace(e, true);
                // Failures come back in the same form as in every other method: code "0", the
                // exception message and a null responseObject.
                objResponseAllowancesBO = new ResponseAllowancesBO();
                objResponseAllowancesBO.responseCode = "0";
                objResponseAllowancesBO.responseMessage = e.Message;
                objResponseAllowancesBO.responseObject = null;
            }
            return objResponseAllowancesBO;
        }
    }
}
