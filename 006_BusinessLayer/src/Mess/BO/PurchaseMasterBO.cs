/*
 * Groups the data for mess purchases. A request object naming the branch, vendor and date range
 * carries three lists: bill headers, bill line items and combined report rows. A response wrapper
 * returns these request objects with a code, message and record count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    /// <summary>
    /// The three lists are independent and null unless set; nothing in this type links their
    /// entries to one another.
    /// </summary>
    public class PurchaseMasterBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int VendorId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public List<ItemPurchaseOrderDetail> ItemPurchaseOrderDetail { get; set; }
        public List<PurchaseItemList> PurchaseItemList { get; set; }
        public List<PurchaseReportList> purchaseReportList { get; set; }
    }
    public class ResponsePurchaseMasterBO
    {
        public List<PurchaseMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One purchase bill header. Amounts are doubles, and nothing in this type ties
    /// TotalPaidAmount, PaidAmount and Balance together.
    /// </summary>
    public class ItemPurchaseOrderDetail
    {
        public int Id { get; set; }
        public int VendorId { get; set; }
        public string VendorName { get; set; }
        public string BillNo { get; set; }
        public string BillImage { get; set; }
        public string BillDate { get; set; }
        public double TotalPaidAmount { get; set; }
        public double PaidAmount { get; set; }
        public double Balance { get; set; }
        public string PaidMode { get; set; }
        public string Remarks { get; set; }
    }
    /// <summary>
    /// One bill line, carrying the id of its bill in PurchaseItemBillId. TotalAmount, LastBalance
    /// and CurrentBalance are plain stored values with no calculation here.
    /// </summary>
    public class PurchaseItemList
    {
        public int Id { get; set; }
        public int PurchaseItemBillId { get; set; }
        public int CategoryId { get; set; }
        public int ItemId { get; set; }
        public double PurchasePrice { get; set; }
        public double Quantity { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public double TotalAmount { get; set; }
        public string Remarks { get; set; }
        public string ItemName { get; set; }
        public double LastBalance { get; set; }
        public double CurrentBalance { get; set; }
    }
    /// <summary>
    /// A report row that combines bill header fields (vendor, bill number, image, date) with item
    /// fields, priced and totalled as doubles.
    /// </summary>
    public class PurchaseReportList
    {
        public int Id { get; set; }
        public int PurchaseItemBillId { get; set; }
        public int VendorId { get; set; }
        public int ItemId { get; set; }
        public int UnitId { get; set; }
        public string VendorName { get; set; }
        public string BillNo { get; set; }
        public string BillImage { get; set; }
        public string BillDate { get; set; }
        public string ItemName { get; set; }
        public string UnitName { get; set; }
        public double PurchasePrice { get; set; }
        public double Quantity { get; set; }
        public double TotalAmount { get; set; }
    }
}
