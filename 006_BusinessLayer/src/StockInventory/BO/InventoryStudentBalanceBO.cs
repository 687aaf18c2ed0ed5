/*
 * InventoryStudentBalanceBO holds branch, class, section, bill and payment fields plus a
 * dtasstring string. Of the two response classes, one returns a list of these objects and
 * ResponseInventoryBillBO returns a single string payload.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class InventoryStudentBalanceBO
    {
        public int BranchId { get; set; }
        /// <summary>
        /// Kept as a plain string; this class imposes no structure on it.
        /// </summary>
        public string dtasstring { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string BillDate { get; set; }
        public string Action { get; set; }
        public int BillNo { get; set; }
        public string PaymentMode { get; set; }
        public string Remarks { get; set; }
        public int CreatedBy { get; set; }
    }

    public class ResponseInventoryStudentBalanceBO
    {
        public List<InventoryStudentBalanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// responseObject is a string here, not a list, so callers cannot handle it like the other
    /// response wrappers.
    /// </summary>
    public class ResponseInventoryBillBO
    {
        public string dtasstring { get; set; }
        public string responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
