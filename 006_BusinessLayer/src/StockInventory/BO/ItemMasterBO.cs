/*
 * ItemMasterBO mixes several kinds of settable property under one Action: lookup fields for common
 * master values, item and student bill fields, and a list of ItemMasterList rows.
 * ResponseItemMasterBO returns a list of such objects with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class ItemMasterBO
    {
        /// <summary>
        /// The Common* properties form their own group apart from BranchId, so the object can hold
        /// two different branch values at once.
        /// </summary>
        public int CommonBranchId { get; set; }
        public string CommonMasterCode { get; set; }
        public string CommonMasterValueCode { get; set; }
        public string CommonMasterValueName { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public List<ItemMasterList> ItemMasterList { get; set; }
        public int ItemId { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int Receipt { get; set; }
        public int Quantity { get; set; }
        public int StudentId { get; set; }
        public string BillDate { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        /// <summary>
        /// Balance is a string here, unlike the double Balance in SaleBillMasterBO.
        /// </summary>
        public string Balance { get; set; }
    }

    public class ResponseItemMasterBO
    {
        public List<ItemMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One item row. ItemCode and ItemName are independent strings, and this class enforces no
    /// uniqueness on them.
    /// </summary>
    public class ItemMasterList
    {
        public int ItemMasterId { get; set; }
        public int CategoryId { get; set; }
        public string ItemCode { get; set; }
        public string CategoryName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string ItemName { get; set; }
        public string IsActive { get; set; }
    }
}
