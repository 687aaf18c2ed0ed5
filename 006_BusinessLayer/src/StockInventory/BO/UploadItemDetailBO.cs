/*
 * UploadItemDetailBO holds one uploaded item line with its student and bill details.
 * ResponseUploadItemDetailBO returns a list of them with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class UploadItemDetailBO
    {
        public int BranchId { get; set; }
        public int ItemMasterId { get; set; }
        public string ItemName { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// TotalAmount and BillDate are strings, so no numeric or date check happens when they are
        /// assigned.
        /// </summary>
        public string TotalAmount { get; set; }
        public string BillDate { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
    }

    public class ResponseUploadItemDetailBO
    {
        public List<UploadItemDetailBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
