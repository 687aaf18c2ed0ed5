/*
 * Plain property bags for stock items: ItemMasterBO holds one item with its category, unit and
 * branch ids and names plus an Action, and ResponseItemMasterBO wraps a list of them with a
 * response code, message and count.
 */
using System.Collections.Generic;
using System.Web;


namespace BusinessLayer.Mess.BO
{
    public class ResponseItemMasterBO
    {
        public List<ItemMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ItemMasterBO
    {
        public string Action { get; set; }
        public int ItemId { get; set; }
        public int CategoryId { get; set; }
        public int UnitId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CategoryIdList { get; set; }
        public string CategoryName { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// Kept as a string, so it is not checked as a number here.
        /// </summary>
        public string MinValue { get; set; }
        public string UnitName { get; set; }
        public string BranchName { get; set; }
        public string IsActive { get; set; }
        public string UploadDate { get; set; }
    }
}
