/*
 * Carries an Action with branch, head, mode and school ids, dates held as strings, and two row
 * lists: one of transactions and one of modification entries.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class IncomeExpenseTransactionBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int HeadId { get; set; }
        
        public int Schoolid { get; set; }
        public int CreatedBy { get; set; }
        public int ModeId { get; set; }
        /// <summary>
        /// Date, EndDate, FromDate and ToDate are all strings, so this type does no date parsing or
        /// range checking.
        /// </summary>
        public string Date { get; set; }

        public string EndDate { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public List<IncomeExpenseTransactionList> incomeExpenseTransactionList { get; set; }

        public List<ModifyIncomeExpenseTransactionList> ModifyIncomeExpenseTransactionList { get; set; }
    }
}
