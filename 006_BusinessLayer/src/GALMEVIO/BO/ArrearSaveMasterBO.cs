/*
 * Data holders with no logic. ArrearSaveMasterBO gathers the fields for one arrear save: ids,
 * challan number, month and fee ids, the paid amount, remarks and creator.
 * ResponseArrearSaveMasterBO wraps a list of them with code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ArrearSaveMasterBO
    {
        /// <summary>
        /// JsonData is a raw string; nothing in this class parses or checks it.
        /// </summary>
        public string JsonData { get; set; }
        public string Action { get; set; }
        public int Acid { get; set; }
        public int BranchId { get; set; }
        public string ChallanNo { get; set; }
        public int StudentId { get; set; }
        public string ImportantRemarks { get; set; }
        public int MonthId { get; set; }
        public int FeeId { get; set; }
        public int Paid { get; set; }
        public string Remarks { get; set; }
        public int CreatedBy { get; set; }
    }
    public class ResponseArrearSaveMasterBO
    {
        public List<ArrearSaveMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
