/*
 * Data classes for paid salary records. SalaryPaidMasterBO is the value passed to
 * ClsSalary.SalaryPaid for saving. It is also the wrapper that ClsSalary's select methods return,
 * where only its three lists are filled. SalaryReport holds one slip, with its amounts and
 * attendance as text alongside staff and branch details. EarningCpmponent and DeductionCpmponent
 * hold the per-allowance lines that belong to a slip.
 */
using System.Collections.Generic;

namespace BusinessLayer.Salary.BO
{
    /// <summary>
    /// Amounts are doubles and attendance counts are ints here, while SalaryReport keeps the same
    /// figures as strings.
    /// </summary>
    public class SalaryPaidMasterBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int StaffId { get; set; }
        public string MonthName { get; set; }
        public int MonthId { get; set; }
        public double TotalEarningAllowancesAmount { get; set; }
        public double TotalDeductionAllowancesAmount { get; set; }
        public double SecurityPercentage { get; set; }
        public double SecurityAmount { get; set; }
        public double SecurityAmountReturn { get; set; }
        public double OverTimeAmount { get; set; }
        public double AdvanceGiven { get; set; }
        public double AdvanceReturn { get; set; }
        public double Fine { get; set; }
        public double TotalPaidSalaryAmount { get; set; }
        public double TotalDeductionAmount { get; set; }
        public double PaidAmount { get; set; }
        public double Balance { get; set; }
        public string Remarks { get; set; }
        public string PaidType { get; set; }
        public int TotalAttendance { get; set; }
        public int TotalPersent { get; set; }
        public int TotalAbsent { get; set; }
        public int TotalHalfDay { get; set; }
        public int TotalOverTimeHours { get; set; }
        public string PaidDate { get; set; }
        /// <summary>
        /// SelectSalaryPaid and SelectSalaryPaidAll fill these three lists, and one list can hold
        /// slips for several staff. They stay null when the object is built without them.
        /// </summary>
        public List<SalaryReport> SalaryReport { get; set; }
        public List<EarningCpmponent> EarningCpmponent { get; set; }
        public List<DeductionCpmponent> DeductionCpmponent { get; set; }

    }

    /// <summary>
    /// Has the same envelope shape as ResponseStaffMonthlyAllowanaceBO: a result list plus a code,
    /// a message and a record count.
    /// </summary>
    public class ResponseSalaryPaidMasterBO
    {
        public List<SalaryPaidMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Every value except the four ids is a string copied from the column text, so a null column
    /// arrives as an empty string and a consumer has to parse the numbers itself.
    /// </summary>
    public class SalaryReport
    {
        public int BranchId { get; set; }
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string MonthName { get; set; }
        public int MonthId { get; set; }
        public string TotalEarningAllowancesAmount { get; set; }
        public string TotalDeductionAllowancesAmount { get; set; }
        public string SecurityPercentage { get; set; }
        public string SecurityAmount { get; set; }
        public string SecurityAmountReturn { get; set; }
        public string OverTimeAmount { get; set; }
        public string AdvanceGiven { get; set; }
        public string AdvanceReturn { get; set; }
        public string Fine { get; set; }
        public string TotalPaidSalaryAmount { get; set; }
        public string TotalDeductionAmount { get; set; }
        public string PaidAmount { get; set; }
        public string Balance { get; set; }
        public string Remarks { get; set; }
        public string PaidType { get; set; }
        public string TotalAttendance { get; set; }
        public string TotalPersent { get; set; }
        public string TotalAbsent { get; set; }
        public string TotalHalfDay { get; set; }
        public string TotalOverTimeHours { get; set; }
        public string PaidDate { get; set; }
        public string UploadDate { get; set; }
        public string StaffName { get; set; }
        public string FatherName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string BankDetail { get; set; }
        public string ImagePath { get; set; }
        public string MobileNo1 { get; set; }
        public string StaffCode { get; set; }

        /// <summary>
        /// The branch name, address, logo and phone are copied onto every slip row read by
        /// ClsSalary.
        /// </summary>
        public string BranchName { get; set; }
        public string BranchAddress { get; set; }
        public string BranchLogo { get; set; }
        public string BranchMobileNo { get; set; }

        public string DesignationName { get; set; }
        public string DOB { get; set; }
        public string DOJ { get; set; }
    }

    /// <summary>
    /// Holds one earning allowance applied on one slip. StaffId, MonthId and SalaryRecieptNo link
    /// it to its SalaryReport, and the fixed amount and percentage are kept as text.
    /// </summary>
    public class EarningCpmponent
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string MonthName { get; set; }
        public int MonthId { get; set; }
        public int SalaryRecieptNo { get; set; }
        public string EarningAllowance { get; set; }
        public int EarningAllowancesId { get; set; }
        public string EarningAllowancesFixAmount { get; set; }
        public string EarningAllowancesPercentage { get; set; }
        public string UploadDate { get; set; }

    }

    /// <summary>
    /// Deduction counterpart of EarningCpmponent, with the same linking fields and the same
    /// text-valued amount and percentage.
    /// </summary>
    public class DeductionCpmponent
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string MonthName { get; set; }
        public int MonthId { get; set; }
        public int SalaryRecieptNo { get; set; }
        public string DeductionAllowance { get; set; }
        public int DeductionAllowancesId { get; set; }
        public string DeductionAllowancesFixAmount { get; set; }
        public string DeductionAllowancesPercentage { get; set; }
        public string UploadDate { get; set; }

    }
}
