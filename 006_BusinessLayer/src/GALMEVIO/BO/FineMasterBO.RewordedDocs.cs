/*
 * Carries fine rules as plain data. FineMasterBO pairs an Action string with a list of
 * FineMasterList rows, and ResponseFineMasterBO returns a list of those with a code, a message and
 * a record count.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FineMasterBO
    {
        public string Action { get; set; }
        public List<FineMasterList> fineMasterList { get; set; }
    }
    
    public class ResponseFineMasterBO
    {
        public List<FineMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// FineStartDay and FineEndDay are plain ints. Nothing checks that the start is at most the end
    /// or that either falls within a month. FineAmt holds a whole-number amount.
    /// </summary>
    public class FineMasterList
    {
        public int FineMasterId { get; set; }
        public int BranchId { get; set; }
        public int MonthValue { get; set; }
        public string Months { get; set; }
        public int FineStartDay { get; set; }
        public int FineEndDay { get; set; }
        public int FineAmt { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
    }
}
