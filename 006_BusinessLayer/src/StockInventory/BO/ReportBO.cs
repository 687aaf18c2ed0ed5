/*
 * ReportBO carries BranchId, Action and ItemMasterId together with a list of StockList rows. Each
 * row mixes int ids with string quantities, prices and names. ResponseReportBO wraps a list of
 * ReportBO with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class ReportBO
    {
        public int BranchId { get; set; }
        public string Action { get; set; }
        public int ItemMasterId { get; set; }


        public List<StockList> StockList { get; set; }



    }

    public class ResponseReportBO
    {
        public List<ReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// TotalItem, TotalSaleItem, StudentSaleQty, StaffSaleQty and CurrentStock are strings, so any
    /// arithmetic on them needs parsing first. Nothing here makes CurrentStock equal TotalItem
    /// minus sales.
    /// </summary>
    public class StockList
    {
        public int ItemBrandMasterId { get; set; }
        public int ItemMasterId { get; set; }
        public int CategoryId { get; set; }
        public string ItemName { get; set; }
        public string Brand { get; set; }
        public string Size { get; set; }
        public string Color { get; set; }
        public string Weight { get; set; }
        public string TotalItem { get; set; }
        public string TotalSaleItem { get; set; }
        public string Price { get; set; }
        public string StudentSaleQty { get; set; }
        public string StaffSaleQty { get; set; }
        public string AssignDate { get; set; }
        public string CurrentStock { get; set; }
    }
}
