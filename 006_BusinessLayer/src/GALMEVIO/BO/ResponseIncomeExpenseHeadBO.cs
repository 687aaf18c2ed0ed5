/*
 * Wraps a list of income/expense head results with a string response code and message and an int
 * RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponseIncomeExpenseHeadBO
    {
        public List<IncomeExpenseHeadBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
