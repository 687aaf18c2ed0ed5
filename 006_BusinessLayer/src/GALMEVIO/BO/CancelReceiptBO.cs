/*
 * Request and response shapes for cancelling a fee receipt, with no logic in either type.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class CancelReceiptBO
    {
        public int BranchId { get; set; }
        /// <summary>
        /// ReceiptNo is an int while ChallanNo is a string, so a challan number can keep leading
        /// zeros or letters that a receipt number cannot.
        /// </summary>
        public int ReceiptNo { get; set; }
        public string ChallanNo { get; set; }
        public string CancelRemarks { get; set; }
        public int CreatedBy { get; set; }
        public int DeletedBy { get; set; }
        public int StudentId { get; set; }
    }

    public class ResponseCancelReceiptBO
    {
        public List<CancelReceiptBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
