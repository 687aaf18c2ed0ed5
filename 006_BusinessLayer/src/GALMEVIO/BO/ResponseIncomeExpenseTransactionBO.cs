/*
 * Carries two result lists, transactions in responseObject and modification rows in
 * responseObject2, along with a string code and message and an int RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponseIncomeExpenseTransactionBO
    {
        public List<IncomeExpenseTransactionBO> responseObject { get; set; }


        public List<ModifyIncomeExpenseTransactionList> responseObject2 { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
