/*
 * Turns salary data sets returned by BalSalary into business objects for callers, and passes save
 * requests straight through to it. Each read method asks BalSalary for a DataSet, walks its tables
 * by position, converts each DataRow's columns into properties and returns the objects. The two
 * paid-salary readers expect a four-table layout in which the second table's rows decide whether
 * the third and fourth are read at all. Staff list results can also be written to an Excel file
 * through Clsfunctions.ExportToExcel. No method reads or writes shared state, and each one builds
 * its own BalSalary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BusinessLayer.Salary.BO;
using DataLayer.Salary.DAL;
using static BusinessLayer.Clsfunctions;
using System.Web;

namespace BusinessLayer
{
    public class ClsSalary
    {
        ClsSqlHelper objClsSqlHelper = new ClsSqlHelper();

        #region GetStaffList
        /// <summary>
        /// Reads the salary sheet for one month and year and maps each row of the first returned
        /// table to a SalaryStaffList. The filters are branch, company, staff, project, role, the
        /// PF, ESI and PAN values, a staff name and a free-text query. All arguments go to
        /// BalSalary unchanged, so BalSalary decides how empty strings or zero ids filter.
        /// </summary>
        public List<SalaryStaffList> GetStaffList(string Salarymonth, string Salaryyear, string PFNo,string ESINo, string PAN, int SearchBranchId, int CompanyId, int StaffId, string query, string queryType, string searchstaffname, int ProjectId, int roleId)
        {

            DataSet ds = new BalSalary().GetStaffList(Salarymonth, Salaryyear, PFNo,ESINo, PAN, SearchBranchId, CompanyId, StaffId, query, queryType, searchstaffname, ProjectId, roleId);
            // Only the first table is read; any further tables in the set are ignored.
            DataTable dts = ds.Tables[0];

            List<SalaryStaffList> objeACHPList = new List<SalaryStaffList>();

            foreach (DataRow dr in dts.Rows)
            {
                // DBNull.ToString() yields an empty string, so every double column guarded by the
                // == "" test turns a missing value into 0; for example a null HRA becomes "0" and
                // then 0.0. StaffId and LOP have no such guard, and Convert.ToInt32 throws
                // FormatException on an empty value, so those two columns must hold integer text.
                // GrossSalary is filled from the column named Salary and NameOfEmployee from
                // staffName.
                objeACHPList.Add(new SalaryStaffList()
                {
                    StaffId = Convert.ToInt32(dr["staffId"].ToString()),
                    PFNo = dr["PFNo"].ToString(),
                    ESINo = dr["ESINo"].ToString(),
                    PAN = dr["PAN"].ToString(),
                    EmpId = dr["EmpId"].ToString(),
                    NameOfEmployee = dr["staffName"].ToString(),
                    LOP = Convert.ToInt32(dr["LOP"].ToString()),
                    Rate = Convert.ToDouble(dr["Rate"].ToString() == "" ? "0" : dr["Rate"].ToString()),
                    Period = Convert.ToDouble(dr["Period"].ToString() == "" ? "0" : dr["Period"].ToString()),
                    BasicPay = Convert.ToDouble(dr["BasicPay"].ToString() == "" ? "0" : dr["BasicPay"].ToString()),
                    GradePay = Convert.ToDouble(dr["GradePay"].ToString() == "" ? "0" : dr["GradePay"].ToString()),
                    DA = Convert.ToDouble(dr["DA"].ToString() == "" ? "0" : dr["DA"].ToString()),
                    HRA = Convert.ToDouble(dr["HRA"].ToString() == "" ? "0" : dr["HRA"].ToString()),
                    MedicalAll = Convert.ToDouble(dr["MedicalAll"].ToString() == "" ? "0" : dr["MedicalAll"].ToString()),
                    GrossSalary = Convert.ToDouble(dr["Salary"].ToString() == "" ? "0" : dr["Salary"].ToString()),
                    ProvidentFund = Convert.ToDouble(dr["ProvidentFund"].ToString() == "" ? "0" : dr["ProvidentFund"].ToString()),
                    ESI = Convert.ToDouble(dr["ESI"].ToString() == "" ? "0" : dr["ESI"].ToString()),
                    PFRull = dr["PFRull"].ToString(),
                    Advance = Convert.ToDouble(dr["Advance"].ToString() == "" ? "0" : dr["Advance"].ToString()),
                    IncomeTax = Convert.ToDouble(dr["IncomeTax"].ToString() == "" ? "0" : dr["IncomeTax"].ToString()),
                    OtherAllownce = Convert.ToDouble(dr["OtherAllownce"].ToString() == "" ? "0" : dr["OtherAllownce"].ToString()),
                    CoronaFund = Convert.ToDouble(dr["CoronaFund"].ToString() == "" ? "0" : dr["CoronaFund"].ToString()),
                    TotalDeduction = Convert.ToDouble(dr["TotalDeduction"].ToString() == "" ? "0" : dr["TotalDeduction"].ToString()),
                    NetSalary = Convert.ToDouble(dr["NetSalary"].ToString() == "" ? "0" : dr["NetSalary"].ToString()),
                    UAN = dr["UAN"].ToString(),
                    Remarks = dr["Remarks"].ToString()
                });
            }
            dts = null;
            // Every value has already been converted to a string or number, so the returned
            // objects keep no reference to the DataSet and it can be disposed before returning.
            ds.Dispose();
            return objeACHPList;

        }

        /// <summary>
        /// Writes a copy of dt to Excel under the name SalarySheet_ followed by Month, an
        /// underscore and Year; for example Month M and Year Y give SalarySheet_M_Y. BranchId is
        /// passed on to ExportToExcel.
        /// </summary>
        public void ExportStaffListtoExcel(DataTable dt, string Month, string Year, int BranchId)
        {
            // The copy has the same column types as dt but upper-cased names, so the exported
            // header shows upper-case text while dt keeps its own names.
            DataTable dt1 = new DataTable();
            foreach (DataColumn column in dt.Columns)
            {
                dt1.Columns.Add(column.ColumnName.ToUpper(), column.DataType);
            }

            // Rows are imported only after every column has been added, so each copied value has a
            // column to land in.
            foreach (DataRow row in dt.Rows)
            {
                dt1.ImportRow(row);
            }
            new Clsfunctions().ExportToExcel(dt1, "SalarySheet_" + Month + "_" + Year, BranchId);
        }

        #endregion GetStaffList

        #region SalaryPaid
        /// <summary>
        /// Saves one paid-salary record through BalSalary and returns its integer result unchanged;
        /// BalSalary sets what that number means.
        /// </summary>
        public int SalaryPaid(SalaryPaidMasterBO vaalryPaidMasterBO)
        {
            return new BalSalary().SalaryPaid(vaalryPaidMasterBO);
        }

        /// <summary>
        /// Loads the paid-salary slip for one staff member, month and receipt number. The DataSet
        /// is read by position: table 1 holds the slip rows, table 2 the earning lines and table 3
        /// the deduction lines. The result is empty when table 1 has no rows. Otherwise it holds
        /// exactly one SalaryPaidMasterBO whose only filled members are the three lists, and its
        /// scalar fields keep their defaults.
        /// </summary>
        public List<SalaryPaidMasterBO> SelectSalaryPaid(int BranchId, int StaffId, int MonthId, int SalaryRecieptNo)
        {
            DataSet ds1 = new BalSalary().SelectSalaryPaid(BranchId, StaffId, MonthId, SalaryRecieptNo);
            DataTable dt = ds1.Tables[0];

            List<SalaryPaidMasterBO> objlist = new List<SalaryPaidMasterBO>();
             
            // Tables 2 and 3 are read only inside this branch, so they are not looked up when
            // table 1 is empty; when table 1 has rows, the set must also contain tables 2 and 3.
            if (ds1.Tables[1] != null && ds1.Tables[1].Rows.Count > 0)
            {
                List<SalaryReport> salaryReport = new List<SalaryReport>();
                foreach (DataRow dr in ds1.Tables[1].Rows)
                {
                    // Money and attendance values are copied as text rather than parsed, so a null
                    // column becomes an empty string instead of failing. Only BranchId, Id,
                    // StaffId and MonthId are converted, and they must hold integer text.
                    // BranchMobileNo reads the same mobile_no1 column as MobileNo1, so both carry
                    // one value. StaffCode reads a column named staffid, which DataRow matches
                    // case-insensitively when no column has exactly that spelling.
                    salaryReport.Add(new SalaryReport()
                    {

                        BranchId = Convert.ToInt32(dr["BranchId"].ToString()),
                        Id = Convert.ToInt32(dr["Id"].ToString()),
                        StaffId = Convert.ToInt32(dr["StaffId"].ToString()),
                        MonthName = dr["MonthName"].ToString(),
                        MonthId = Convert.ToInt32(dr["MonthId"].ToString()),
                        TotalEarningAllowancesAmount = dr["TotalEarningAllowancesAmount"].ToString(),
                        TotalDeductionAllowancesAmount = dr["TotalDeductionAllowancesAmount"].ToString(),
                        SecurityPercentage = dr["SecurityPercentage"].ToString(),
                        SecurityAmount = dr["SecurityAmount"].ToString(),
                        SecurityAmountReturn = dr["SecurityAmountReturn"].ToString(),
                        OverTimeAmount = dr["OverTimeAmount"].ToString(),
                        AdvanceGiven = dr["AdvanceGiven"].ToString(),
                        AdvanceReturn = dr["AdvanceReturn"].ToString(),
                        Fine = dr["Fine"].ToString(),
                        TotalPaidSalaryAmount = dr["TotalPaidSalaryAmount"].ToString(),
                        TotalDeductionAmount = dr["TotalDeductionAmount"].ToString(),
                        PaidAmount = dr["PaidAmount"].ToString(),
                        Balance = dr["Balance"].ToString(),
                        Remarks = dr["Remarks"].ToString(),
                        PaidType = dr["PaidType"].ToString(),
                        TotalAttendance = dr["TotalAttendance"].ToString(),
                        TotalPersent = dr["TotalPersent"].ToString(),
                        TotalAbsent = dr["TotalAbsent"].ToString(),
                        TotalHalfDay = dr["TotalHalfDay"].ToString(),
                        TotalOverTimeHours = dr["TotalOverTimeHours"].ToString(),
                        PaidDate = dr["PaidDate"].ToString(),
                        UploadDate = dr["UploadDate"].ToString(),
                        StaffName = dr["StaffName"].ToString(),
                        FatherName = dr["FatherName"].ToString(),
                        AddressLine1 = dr["AddressLine1"].ToString(),
                        AddressLine2 = dr["AddressLine2"].ToString(),
                        BankDetail = dr["BankDetail"].ToString(),
                        ImagePath = dr["image_path"].ToString(),
                        MobileNo1 = dr["mobile_no1"].ToString(),
                        StaffCode = dr["staffid"].ToString(),
                        BranchName = dr["BranchName"].ToString(),
                        BranchAddress = dr["branch_address"].ToString(),
                        BranchLogo = dr["branch_logo"].ToString(),
                        BranchMobileNo = dr["mobile_no1"].ToString(),
                        DesignationName = dr["DesignationName"].ToString(),
                        DOB = dr["DOB"].ToString(),
                        DOJ = dr["DOJ"].ToString()
                    });
                }

                List<EarningCpmponent> earningCpmponent = new List<EarningCpmponent>();
                // Earning lines are kept flat, not nested under their slip. StaffId, MonthId and
                // SalaryRecieptNo on each line tie it back to a row of salaryReport. The five
                // integer columns must hold integer text, while the amount and percentage stay as
                // strings.
                foreach (DataRow dr in ds1.Tables[2].Rows)
                {
                    earningCpmponent.Add(new EarningCpmponent()
                    {
                        BranchId = Convert.ToInt32(dr["BranchId"].ToString()),
                        StaffId = Convert.ToInt32(dr["StaffId"].ToString()),
                        MonthName = dr["MonthName"].ToString(),
                        MonthId = Convert.ToInt32(dr["MonthId"].ToString()),
                        SalaryRecieptNo = Convert.ToInt32(dr["SalaryRecieptNo"].ToString()),
                        EarningAllowance = dr["EarningAllowance"].ToString(),
                        EarningAllowancesId = Convert.ToInt32(dr["EarningAllowancesId"].ToString()),
                        EarningAllowancesFixAmount = dr["EarningAllowancesFixAmount"].ToString(),
                        EarningAllowancesPercentage = dr["EarningAllowancesPercentage"].ToString(),
                        UploadDate = dr["UploadDate"].ToString()
                    });
                }

                List<DeductionCpmponent> deductionCpmponent = new List<DeductionCpmponent>();
                // Deduction lines follow the same layout and rules as the earning lines but come
                // from the fourth table.
                foreach (DataRow dr in ds1.Tables[3].Rows)
                {
                    deductionCpmponent.Add(new DeductionCpmponent()
                    {
                        BranchId = Convert.ToInt32(dr["BranchId"].ToString()),
                        StaffId = Convert.ToInt32(dr["StaffId"].ToString()),
                        MonthName = dr["MonthName"].ToString(),
                        MonthId = Convert.ToInt32(dr["MonthId"].ToString()),
                        SalaryRecieptNo = Convert.ToInt32(dr["SalaryRecieptNo"].ToString()),
                        DeductionAllowance = dr["DeductionAllowance"].ToString(),
                        DeductionAllowancesId = Convert.ToInt32(dr["DeductionAllowancesId"].ToString()),
                        DeductionAllowancesFixAmount = dr["DeductionAllowancesFixAmount"].ToString(),
                        DeductionAllowancesPercentage = dr["DeductionAllowancesPercentage"].ToString(),
                        UploadDate = dr["UploadDate"].ToString()
                    });
                }

                // All three lists go into a single wrapper object, so the returned list holds at
                // most one element.
                objlist.Add(new SalaryPaidMasterBO()
                {
                    SalaryReport = salaryReport,
                    EarningCpmponent = earningCpmponent,
                    DeductionCpmponent = deductionCpmponent
                });
            }
            dt = null;
            ds1.Dispose();
            return objlist;
        }

        /// <summary>
        /// Does the same mapping as SelectSalaryPaid, but BalSalary is asked for staff from
        /// FromStaffId to ToStaffId, so the lists can hold rows for many staff at once. These rows
        /// are still packed into one SalaryPaidMasterBO rather than one per staff member. Slips and
        /// their earning and deduction lines are told apart only by StaffId, MonthId and receipt
        /// number.
        /// </summary>
        public List<SalaryPaidMasterBO> SelectSalaryPaidAll(int BranchId, int FromStaffId, int ToStaffId, int MonthId, int SalaryRecieptNo)
        {
            DataSet ds1 = new BalSalary().SelectSalaryPaidAll(BranchId, FromStaffId, ToStaffId, MonthId, SalaryRecieptNo);
            DataTable dt = ds1.Tables[0];

            List<SalaryPaidMasterBO> objlist = new List<SalaryPaidMasterBO>();

            // The same four-table layout and the same rule apply: an empty second table yields an
            // empty list, and the earning and deduction tables are not read.
            if (ds1.Tables[1] != null && ds1.Tables[1].Rows.Count > 0)
            {
                List<SalaryReport> salaryReport = new List<SalaryReport>();
                foreach (DataRow dr in ds1.Tables[1].Rows)
                {
                    // This column mapping matches SelectSalaryPaid field for field, so a column
                    // change in the stored result has to be made in both methods.
                    salaryReport.Add(new SalaryReport()
                    {

                        BranchId = Convert.ToInt32(dr["BranchId"].ToString()),
                        Id = Convert.ToInt32(dr["Id"].ToString()),
                        StaffId = Convert.ToInt32(dr["StaffId"].ToString()),
                        MonthName = dr["MonthName"].ToString(),
                        MonthId = Convert.ToInt32(dr["MonthId"].ToString()),
                        TotalEarningAllowancesAmount = dr["TotalEarningAllowancesAmount"].ToString(),
                        TotalDeductionAllowancesAmount = dr["TotalDeductionAllowancesAmount"].ToString(),
                        SecurityPercentage = dr["SecurityPercentage"].ToString(),
                        SecurityAmount = dr["SecurityAmount"].ToString(),
                        SecurityAmountReturn = dr["SecurityAmountReturn"].ToString(),
                        OverTimeAmount = dr["OverTimeAmount"].ToString(),
                        AdvanceGiven = dr["AdvanceGiven"].ToString(),
                        AdvanceReturn = dr["AdvanceReturn"].ToString(),
                        Fine = dr["Fine"].ToString(),
                        TotalPaidSalaryAmount = dr["TotalPaidSalaryAmount"].ToString(),
                        TotalDeductionAmount = dr["TotalDeductionAmount"].ToString(),
                        PaidAmount = dr["PaidAmount"].ToString(),
                        Balance = dr["Balance"].ToString(),
                        Remarks = dr["Remarks"].ToString(),
                        PaidType = dr["PaidType"].ToString(),
                        TotalAttendance = dr["TotalAttendance"].ToString(),
                        TotalPersent = dr["TotalPersent"].ToString(),
                        TotalAbsent = dr["TotalAbsent"].ToString(),
                        TotalHalfDay = dr["TotalHalfDay"].ToString(),
                        TotalOverTimeHours = dr["TotalOverTimeHours"].ToString(),
                        PaidDate = dr["PaidDate"].ToString(),
                        UploadDate = dr["UploadDate"].ToString(),
                        StaffName = dr["StaffName"].ToString(),
                        FatherName = dr["FatherName"].ToString(),
                        AddressLine1 = dr["AddressLine1"].ToString(),
                        AddressLine2 = dr["AddressLine2"].ToString(),
                        BankDetail = dr["BankDetail"].ToString(),
                        ImagePath = dr["image_path"].ToString(),
                        MobileNo1 = dr["mobile_no1"].ToString(),
                        StaffCode = dr["staffid"].ToString(),
                        BranchName = dr["BranchName"].ToString(),
                        BranchAddress = dr["branch_address"].ToString(),
                        BranchLogo = dr["branch_logo"].ToString(),
                        BranchMobileNo = dr["mobile_no1"].ToString(),
                        DesignationName = dr["DesignationName"].ToString(),
                        DOB = dr["DOB"].ToString(),
                        DOJ = dr["DOJ"].ToString()
                    });
                }

                // Earning and deduction lines come from tables 2 and 3 exactly as in
                // SelectSalaryPaid.
                List<EarningCpmponent> earningCpmponent = new List<EarningCpmponent>();
                foreach (DataRow dr in ds1.Tables[2].Rows)
                {
                    earningCpmponent.Add(new EarningCpmponent()
                    {
                        BranchId = Convert.ToInt32(dr["BranchId"].ToString()),
                        StaffId = Convert.ToInt32(dr["StaffId"].ToString()),
                        MonthName = dr["MonthName"].ToString(),
                        MonthId = Convert.ToInt32(dr["MonthId"].ToString()),
                        SalaryRecieptNo = Convert.ToInt32(dr["SalaryRecieptNo"].ToString()),
                        EarningAllowance = dr["EarningAllowance"].ToString(),
                        EarningAllowancesId = Convert.ToInt32(dr["EarningAllowancesId"].ToString()),
                        EarningAllowancesFixAmount = dr["EarningAllowancesFixAmount"].ToString(),
                        EarningAllowancesPercentage = dr["EarningAllowancesPercentage"].ToString(),
                        UploadDate = dr["UploadDate"].ToString()
                    });
                }

                List<DeductionCpmponent> deductionCpmponent = new List<DeductionCpmponent>();
                foreach (DataRow dr in ds1.Tables[3].Rows)
                {
                    deductionCpmponent.Add(new DeductionCpmponent()
                    {
                        BranchId = Convert.ToInt32(dr["BranchId"].ToString()),
                        StaffId = Convert.ToInt32(dr["StaffId"].ToString()),
                        MonthName = dr["MonthName"].ToString(),
                        MonthId = Convert.ToInt32(dr["MonthId"].ToString()),
                        SalaryRecieptNo = Convert.ToInt32(dr["SalaryRecieptNo"].ToString()),
                        DeductionAllowance = dr["DeductionAllowance"].ToString(),
                        DeductionAllowancesId = Convert.ToInt32(dr["DeductionAllowancesId"].ToString()),
                        DeductionAllowancesFixAmount = dr["DeductionAllowancesFixAmount"].ToString(),
                        DeductionAllowancesPercentage = dr["DeductionAllowancesPercentage"].ToString(),
                        UploadDate = dr["UploadDate"].ToString()
                    });
                }

                // Every slip in the staff range shares this one wrapper.
                objlist.Add(new SalaryPaidMasterBO()
                {
                    SalaryReport = salaryReport,
                    EarningCpmponent = earningCpmponent,
                    DeductionCpmponent = deductionCpmponent
                });
            }
            dt = null;
            ds1.Dispose();
            return objlist;
        }
        #endregion SalaryPaid

        #region Staff Allowances


        /// <summary>
        /// Saves a staff member's monthly allowance mapping through BalSalary and returns its
        /// integer result unchanged.
        /// </summary>
        public int StaffMonthlyAllowanaceMapped(StaffMonthlyAllowanaceBO staffMonthlyAllowanaceBO)
        {
            return new BalSalary().StaffMonthlyAllowanaceMapped(staffMonthlyAllowanaceBO);
        }

        /// <summary>
        /// Reads allowance mappings for a branch, staff member and month, and nests each staff
        /// row's earning and deduction allowances under it. Table 0 gives the staff rows, table 1 a
        /// response code and message, table 2 earning allowances and table 3 deduction allowances.
        /// The DataSet is not disposed here.
        /// </summary>
        public ResponseStaffMonthlyAllowanaceBO StaffMonthlyAllowancesSelect(int BranchId, int StaffId, int MonthId)
        {
            DataSet ds = new BalSalary().StaffMonthlyAllowancesSelect(BranchId, StaffId, MonthId);
            DataTable dt = ds.Tables[0];

            ResponseStaffMonthlyAllowanaceBO responseObject = new ResponseStaffMonthlyAllowanaceBO();


            if (ds.Tables[0] != null)
            {
                List<StaffMonthlyAllowanaceBO> staffMonthlyAllowanaceBO = new List<StaffMonthlyAllowanaceBO>();
                // For every staff row, the earning and deduction tables are scanned in full and
                // filtered by StaffId, so the work grows with staff rows times allowance rows. Two
                // staff rows with the same StaffId get the same allowance lists.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Without a third table StaffEarningAllowancesList is null, and without a
                    // fourth table StaffDeductionAllowancesList is null, rather than an empty
                    // list; for example, a three-table set gives earning lists but null deduction
                    // lists. StaffId and the numeric allowance columns are converted from the raw
                    // object rather than its text, so a DBNull there throws InvalidCastException.
                    staffMonthlyAllowanaceBO.Add(new StaffMonthlyAllowanaceBO()
                    {
                        BranchId = Convert.ToInt32(dr["BranchId"].ToString()),
                        CreatedBy = Convert.ToInt32(dr["CreatedBy"].ToString()),
                        StaffId = Convert.ToInt32(dr["StaffId"].ToString()),
                        MonthName = dr["MonthName"].ToString(),
                        MonthId = Convert.ToInt32(dr["MonthId"].ToString()),
                        StaffEarningAllowancesList = ds.Tables.Count > 2 ? (from row in ds.Tables[2].AsEnumerable()
                                                                            where Convert.ToInt32(row["StaffId"]) == Convert.ToInt32(dr["StaffId"]) 
                                                                            select new StaffEarningAllowancesList
                                                                            {
                                                                                Id = Convert.ToInt32(row["Id"]),
                                                                                EarningAllowancesId = Convert.ToInt32(row["EarningAllowancesId"]),
                                                                                EarningAllowancesFixAmount = Convert.ToDouble(row["EarningAllowancesFixAmount"]),
                                                                                EarningAllowancesPercentage = Convert.ToDouble(row["EarningAllowancesPercentage"]),
                                                                                AllowancesName = row["AllowancesName"].ToString(),
                                                                                CreateDate = row["CreateDate"].ToString(),

                                                                            }).ToList() : null,

                        StaffDeductionAllowancesList = ds.Tables.Count > 3 ? (from row in ds.Tables[3].AsEnumerable()
                                                                            where Convert.ToInt32(row["StaffId"]) == Convert.ToInt32(dr["StaffId"]) 
                                                                            select new StaffDeductionAllowancesList
                                                                            {
                                                                                Id = Convert.ToInt32(row["Id"]),
                                                                                DeductionAllowancesId = Convert.ToInt32(row["DeductionAllowancesId"]),
                                                                                DeductionAllowancesFixAmount = Convert.ToDouble(row["DeductionAllowancesFixAmount"]),
                                                                                DeductionAllowancesPercentage = Convert.ToDouble(row["DeductionAllowancesPercentage"]),
                                                                                AllowancesName = row["AllowancesName"].ToString(),
                                                                                CreateDate = row["CreateDate"].ToString(),

                                                                            }).ToList() : null
                    });
                }

                // With only the staff table present, responseCode and responseMessage stay null.
                // With two or more tables, the first row of table 1 supplies them, so that table
                // must have at least one row. RecordCount is left at 0 in both cases.
                if (ds.Tables.Count == 1)
                    responseObject.responseObject = staffMonthlyAllowanaceBO;
                else
                {
                    responseObject.responseObject = staffMonthlyAllowanaceBO;

                    responseObject.responseCode = ds.Tables[1].Rows[0]["ResponseCode"].ToString();

                    responseObject.responseMessage = ds.Tables[1].Rows[0]["responseMessage"].ToString();
                }
            }
            return responseObject;
        }

        #endregion Staff Allowances
    }
}
