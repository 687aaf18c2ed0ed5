/*
 * Describes a mess store stock record that links branch, mess, category, item and unit ids with
 * their names and stock movement over a date range, plus the usual response wrapper.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class StoreMasterBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int MessId { get; set; }
        public string MessName { get; set; }
        public int CategoryId { get; set; }
        /// <summary>
        /// CategoryIdList is a string beside the single CategoryId, so several categories travel as
        /// one text value.
        /// </summary>
        public string CategoryIdList { get; set; }
        public string CategoryName { get; set; }
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public string MinValue { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        /// <summary>
        /// StockIn and StockOut are doubles; no balance is computed in this type.
        /// </summary>
        public double StockIn { get; set; }
        public double StockOut { get; set; }
        public string UpdateDate { get; set; }
        public string IsActive { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
    public class ResponseStoreMasterBO
    {
        public List<StoreMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
