/*
 * Wraps an Action string with a list of category rows, so one object can carry several categories
 * for a single action.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class IncomeExpenseCategoryBO
    {
        public string Action { get; set; }
        public List<IncomeExpenseCategoryList> incomeExpenseCategoryList { get; set; }
    }
    public class IncomeExpenseCategoryList
    {
        public int CategoryId { get; set; }
        public int BranchId { get; set; }
        public string CategoryName { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// IsActive is typed as a string here, unlike the Boolean IsActive on
        /// IncomeExpenseTransactionList.
        /// </summary>
        public string IsActive { get; set; }
        public string CreatedOn { get; set; }
    }
}
