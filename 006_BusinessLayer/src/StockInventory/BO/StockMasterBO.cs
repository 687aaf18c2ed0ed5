/*
 * StockMasterBO carries stock purchase entries: an Action, BranchId, CreatedBy and an int
 * Discount, plus two lists. ItemPurchaseOrderDetail rows hold the supplier bill and payment, and
 * PurchageItemList rows hold the items bought. ResponseStockMasterBO returns a list of
 * StockMasterBO with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class StockMasterBO
    {
        /// <summary>
        /// Discount is an int here but a string in ItemPurchaseOrderDetail.
        /// </summary>
        public int Discount { get; set; }
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public List<ItemPurchaseOrderDetail> ItemPurchaseOrderDetail { get; set; }
        public List<PurchageItemList> PurchageItemList { get; set; }
    }

    public class ResponseStockMasterBO
    {
        public List<StockMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ItemPurchaseOrderDetail
    {
        public int Id { get; set; }
        public int FirmId { get; set; }
        public string Discount { get; set; }
        public string FirmName { get; set; }
        public string BillNo { get; set; }
        public string BillImage { get; set; }
        public string BillDate { get; set; }
        /// <summary>
        /// TotalPaidAmount, PaidAmount and Balance are separate doubles, and Balance is not derived
        /// from the other two.
        /// </summary>
        public double TotalPaidAmount { get; set; }
        public double PaidAmount { get; set; }
        public double Balance { get; set; }
        public string PaidMode { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// PurchageItemBillId links the row to a bill. noofSet, OpenSet and PieceInSet are independent
    /// ints, and TotalAmount is not computed from them or from price. Three sets of 10 pieces at a
    /// price of 20 do not make TotalAmount 600 unless the caller sets it.
    /// </summary>
    public class PurchageItemList
    {
        public int Id { get; set; }
        public int PurchageItemBillId { get; set; }
        public int ItemBrandMasterId { get; set; }
        /// <summary>
        /// PurchasePrice and price are two separate doubles with no rule between them.
        /// </summary>
        public double PurchasePrice { get; set; }

        public int noofSet { get; set; }
        public int OpenSet { get; set; }
        public int PieceInSet { get; set; }
        public double price { get; set; }
        public double TotalAmount { get; set; }
        public string Remarks { get; set; }
        public string ItemName { get; set; }
        public string ColorName { get; set; }
        public string SIzeName { get; set; }
        public string WeightName { get; set; }
    }
}
