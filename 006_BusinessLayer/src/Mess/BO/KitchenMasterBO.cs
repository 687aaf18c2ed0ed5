/*
 * Plain property bags for kitchen stock movements. KitchenMasterBO carries a batch of
 * KitchenStockList rows under one Action, date and creator, while KitchenMasterGetBO is a flat row
 * that adds display names and a date range for reading movements back; the two Response types wrap
 * lists of each with a code, message and count.
 */
using System;
using System.Collections.Generic;
using System.Web;


namespace BusinessLayer.Mess.BO
{
    public class KitchenMasterBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public string OnDate { get; set; }

        /// <summary>
        /// Each row carries its own BranchId and MessId, so this type does not bind one batch to a
        /// single branch or mess.
        /// </summary>
        public List<KitchenStockList> KitchenStockList { get; set; }
    }
    public class ResponseKitchenMasterBO
    {
        public List<KitchenMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ResponseKitchenMasterGetBO
    {
        public List<KitchenMasterGetBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class KitchenStockList
    {
        public int BranchId { get; set; }
        public int MessId { get; set; }
        public int CategoryId { get; set; }
        public int ItemId { get; set; }
        public int UnitId { get; set; }
        public double StockIn { get; set; }
        public double StockOut { get; set; }
    }
    public class KitchenMasterGetBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int MessId { get; set; }
        public int CategoryId { get; set; }
        public int ItemId { get; set; }
        public int UnitId { get; set; }
        public string BranchName { get; set; }
        public string MessName { get; set; }
        /// <summary>
        /// Text form kept beside the single CategoryId int; nothing in this type parses it or
        /// checks it against CategoryId.
        /// </summary>
        public string CategoryIdList { get; set; }
        public string CategoryName { get; set; }
        public string ItemName { get; set; }
        public string UnitName { get; set; }
        public string IssueDate { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public double StockIn { get; set; }
        public double StockOut { get; set; }
    }
}
