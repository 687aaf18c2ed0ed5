/*
 * Bulk item save request in which one Action, creator, branch and status are shared by every
 * ItemList entry, with a response wrapper of list, code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class SaveItemMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string IsActive { get; set; }
        public List<ItemList> ItemList { get; set; }
    }

    public class ResponseSaveItemMasterBO
    {
        public List<SaveItemMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Each item carries its own BranchId besides the request-level one; MinValue is text, not a
    /// number.
    /// </summary>
    public class ItemList
    {
        public int BranchId { get; set; }
        public int CategoryId { get; set; }
        public string ItemName { get; set; }
        public string MinValue { get; set; }
        public int UnitId { get; set; }
    }
}
