/*
 * FineMasterBO pairs an Action string with a list of FineMasterList rows, and ResponseFineMasterBO
 * returns a list of those objects with a code, a message and a count. Nothing here validates the
 * rows.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FineMasterBO
    {
        public string Action { get; set; }
        //object list
        public List<FineMasterList> fineMasterList { get; set; }
    }

    public class ResponseFineMasterBO
    {
        public List<FineMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    public class FineMasterList
    {
        public int FineMasterId { get; set; }
        public int BranchId { get; set; }
        public int MonthValue { get; set; }
        public string Months { get; set; }
        /// <summary>
        /// FineStartDay and FineEndDay are plain ints with no ordering or range check, so a start
        /// day after the end day is not rejected here.
        /// </summary>
        public int FineStartDay { get; set; }
        public int FineEndDay { get; set; }
        public int FineAmt { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
    }
}
