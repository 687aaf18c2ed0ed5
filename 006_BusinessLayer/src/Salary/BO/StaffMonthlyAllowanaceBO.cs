/*
 * Data classes for mapping allowances to a staff member for a month. StaffMonthlyAllowanaceBO is
 * saved through ClsSalary.StaffMonthlyAllowanaceMapped. It is also returned, inside
 * ResponseStaffMonthlyAllowanaceBO, by StaffMonthlyAllowancesSelect.
 */
using System.Collections.Generic;

namespace BusinessLayer.Salary.BO
{
    public class StaffMonthlyAllowanaceBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int StaffId { get; set; }
        public string MonthName { get; set; }
        public int MonthId { get; set; }
        /// <summary>
        /// StaffMonthlyAllowancesSelect does not fill these two lists. It fills only the
        /// Staff-prefixed lists below, whose entries add an Id, an allowance name and a creation
        /// date.
        /// </summary>
        public List<EarningAllowancesList> EarningAllowancesList { get; set; }
        public List<DeductionAllowancesList> DeductionAllowancesList { get; set; }
        /// <summary>
        /// Null rather than empty when the selected DataSet lacks the earning or the deduction
        /// table.
        /// </summary>
        public List<StaffEarningAllowancesList> StaffEarningAllowancesList { get; set; }
        public List<StaffDeductionAllowancesList> StaffDeductionAllowancesList { get; set; }


    }

    /// <summary>
    /// responseCode and responseMessage come from the first row of the second result table and stay
    /// null when only one table is returned.
    /// </summary>
    public class ResponseStaffMonthlyAllowanaceBO
    {
        public List<StaffMonthlyAllowanaceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class EarningAllowancesList
    {

        public int EarningAllowancesId { get; set; }
        public double EarningAllowancesFixAmount { get; set; }
        public double EarningAllowancesPercentage { get; set; }
    }


    public class DeductionAllowancesList
    {
        public int DeductionAllowancesId { get; set; }
        public double DeductionAllowancesFixAmount { get; set; }
        public double DeductionAllowancesPercentage { get; set; }
    }

    public class StaffEarningAllowancesList
    {
        public int Id { get; set; }
        public int EarningAllowancesId { get; set; }
        public double EarningAllowancesFixAmount { get; set; }
        public double EarningAllowancesPercentage { get; set; }
        public string AllowancesName { get; set; }
        public string CreateDate { get; set; }

    }

    public class StaffDeductionAllowancesList
    {
        public int Id { get; set; }
        public int DeductionAllowancesId { get; set; }
        public double DeductionAllowancesFixAmount { get; set; }
        public double DeductionAllowancesPercentage { get; set; }
        public string AllowancesName { get; set; }
        public string CreateDate { get; set; }
    }
}
