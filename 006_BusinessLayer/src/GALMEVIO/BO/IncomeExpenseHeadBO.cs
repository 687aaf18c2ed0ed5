/*
 * Pairs an Action string and a DatalistString with a list of income/expense head rows.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class IncomeExpenseHeadBO
    {
        public string Action { get; set; }
        public string DatalistString { get; set; }
        public List<IncomeExpenseHeadList> incomeExpenseHeadList { get; set; }
    }
}
