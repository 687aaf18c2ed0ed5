using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request and result shape for income and expense categories; Action chooses the operation.
    /// </summary>
    public class IncomeExpenseCategoryBO
    {
        public string Action { get; set; }
        public List<IncomeExpenseCategoryList> incomeExpenseCategoryList { get; set; }
    }
}
