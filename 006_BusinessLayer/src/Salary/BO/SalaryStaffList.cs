/*
 * Carries one row of the monthly salary sheet built by ClsSalary.GetStaffList: staff identifiers,
 * pay components, deductions and net pay.
 */
namespace BusinessLayer.Salary.BO
{
    public class SalaryStaffList
    {
        public int StaffId { get; set; }
        public string PFNo { get; set; }
        public string ESINo { get; set; }
        public string PAN { get; set; }
        public string NameOfEmployee { get; set; }
        public string EmpId { get; set; }
        /// <summary>
        /// Filled with Convert.ToInt32 and no empty-value guard, unlike the double fields below,
        /// which read an empty column as 0.
        /// </summary>
        public int LOP { get; set; }
        public double Rate { get; set; }
        public double Period { get; set; }
        public double BasicPay { get; set; }
        public double GradePay { get; set; }
        public double DA { get; set; }
        public double HRA { get; set; }
        public double MedicalAll { get; set; }
        /// <summary>
        /// Filled from the database column named Salary.
        /// </summary>
        public double GrossSalary { get; set; }

        public double ProvidentFund { get; set; }
        public double ESI { get; set; }
        public string PFRull { get; set; }
        public double Advance { get; set; }
        public double IncomeTax { get; set; }
        public double OtherAllownce { get; set; }
        public double CoronaFund { get; set; }
        public double TotalDeduction { get; set; }
        public double NetSalary { get; set; }
        public string UAN { get; set; }
        public string Remarks { get; set; }

    }
}
