/*
 * GroupMasterList rows describe item groups (name, item count, amount, discount), and
 * GroupItemList rows describe the items inside them. ItemGroupMasterBO carries both lists along
 * with Action, CreatedBy and BranchId. ResponseItemGroupMasterBO returns a list of these with a
 * code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class ItemGroupMasterBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }

        public List<GroupMasterList> GroupMasterList { get; set; }
        public List<GroupItemList> GroupItemList { get; set; }
    }


    public class ResponseItemGroupMasterBO
    {
        public List<ItemGroupMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }


    public class GroupMasterList
    {
        public int Id { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// TotalItem and TotalAmount are stored values; nothing here sums them from GroupItemList
        /// rows.
        /// </summary>
        public int TotalItem { get; set; }
        public double TotalAmount { get; set; }
        public double Discount { get; set; }
        public string IsActive { get; set; }
        public string Remarks { get; set; }
        public string GroupIdList { get; set; }
    }

    /// <summary>
    /// ItemGroupId points a row at a group's Id. TotalAmount is not computed here, so a row with
    /// SalePrice 50 and Quantity 3 keeps whatever TotalAmount was assigned rather than 150.
    /// </summary>
    public class GroupItemList
    {
        public int Id { get; set; }
        public int ItemBrandId { get; set; }
        public int ItemGroupId { get; set; }
        public double SalePrice { get; set; }
        public int Quantity { get; set; }
        public double TotalAmount { get; set; }
        public string ItemName { get; set; }
        public string ColorName { get; set; }
        public string SIzeName { get; set; }
        public string WeightName { get; set; }
    }
}
