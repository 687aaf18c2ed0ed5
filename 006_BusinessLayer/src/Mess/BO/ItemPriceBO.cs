/*
 * Plain property bags for purchase price rows: ItemPriceBO pairs an item with its price, quantity,
 * unit, vendor and purchase date, each id beside its display name, and ResponseItemPriceBO wraps a
 * list of them with a code, message and count.
 */
using System.Collections.Generic;


namespace BusinessLayer.Mess.BO
{
   public class ItemPriceBO
    {
        public string Action { get; set; }

        public int PurchaseItemBillId { get; set; }
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// Price and quantity are doubles, so totals built from many rows can carry binary rounding
        /// error.
        /// </summary>
        public double PurchasePrice { get; set; }
        public double Quantity { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public int VendorId { get; set; }
        public string VendorName { get; set; }
        public string PurchaseDate { get; set; }
        public int BranchId { get; set; }
    }

    public class ResponseItemPriceBO
    {
        public List<ItemPriceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
