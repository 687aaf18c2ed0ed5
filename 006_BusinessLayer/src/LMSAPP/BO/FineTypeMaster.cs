/*
 * Describes a library fine rule with its type, charge, day count and amount.
 * ResponseFineTypeMaster returns a list of such rules with a response code, message and record
 * count.
 */
using System;

namespace BusinessLayer.LMSAPP.BO
{
    public class FineTypeMaster : Common
    {
        public long FineID { get; set; }
        public long BranchId { get; set; }
        public long Schoolid { get; set; }
        public long FineType { get; set; }
        public string FineTypeName { get; set; }
        public string ChargeType { get; set; }
        public string Charge { get; set; }
        public int Days { get; set; }
        public decimal Amount { get; set; }
        public bool? IsActive { get; set; }

        public DateTime? CreatedOn { get; set; }

        public long? CreatedBy { get; set; }
        private string _status = "";
        public string ActiveStatus
        {
            get { return _status; }
            // Ignores the assigned value and derives the text from IsActive. True maps to
            // LMSStatus 1, while false and null both map to 0, because the nullable is boxed and
            // Convert.ToInt16 turns a null object into 0.
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }
    }
    public class ResponseFineTypeMaster
    {
        public System.Collections.Generic.List<FineTypeMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

}
