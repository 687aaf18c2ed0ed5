/*
 * ItemBrandandPriceMasterBO carries Action, CreatedBy, CategoryId and BranchId along with a list
 * of ItemBrandandPriceMasterList rows. Each row links an item, brand, size, colour and weight to a
 * price. The response class returns a list of these wrappers with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class ItemBrandandPriceMasterBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int CategoryId { get; set; }
        public int BranchId { get; set; }
        public List<ItemBrandandPriceMasterList> ItemBrandandPriceMasterList { get; set; }
    }

    public class ResponseItemBrandandPriceMasterBO
    {
        public List<ItemBrandandPriceMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Each row keeps both numeric ids and their display names. The names are not looked up from
    /// the ids here, so the two can disagree if only one of them is updated.
    /// </summary>
    public class ItemBrandandPriceMasterList
    {
        public int ItemBrandMasterId { get; set; }
        public int ItemMasterId { get; set; }
        public int BrandId { get; set; }
        public int CategoryId { get; set; }
        /// <summary>
        /// CategoryIdList is a string next to the single int CategoryId, and the class imposes no
        /// separator or format on it.
        /// </summary>
        public string CategoryIdList { get; set; }
        public int BranchId { get; set; }
        public int SizeId { get; set; }
        public int ColorId { get; set; }
        public int WeightId { get; set; }
        /// <summary>
        /// Price is a double here, while StockList.Price in ReportBO is a string.
        /// </summary>
        public double Price { get; set; }
        public string IsActive { get; set; }
        public string ColorName { get; set; }
        public string SIzeName { get; set; }
        public string WeightName { get; set; }
        public string ItemName { get; set; }
        public string BrandName { get; set; }
        public string CategoryName { get; set; }
        public string BranchName { get; set; }
    }
}
