/*
 * PurchaseOrderBO models a purchase order with a firm, dates, totals and an Action, plus three
 * lists: ordered items, order headers and history entries. OrderItemList and PurchageOrderHisory
 * rows link back to an order through PurchaseOrderId. OrderList rows carry the firm and branch
 * details shown with an order. ResponsePurchaseOrderBO returns a list of PurchaseOrderBO with a
 * code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class PurchaseOrderBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int FirmId { get; set; }
        /// <summary>
        /// OrderDate and OrderRecieveDate are strings with no format or ordering check.
        /// </summary>
        public string OrderDate { get; set; }
        public string OrderRecieveDate { get; set; }
        /// <summary>
        /// TotalItem and TotalAmount are assigned values. Nothing here derives them from
        /// OrderItemList, so they stay at whatever the caller set, 0 by default.
        /// </summary>
        public int TotalItem { get; set; }
        public double TotalAmount { get; set; }
        public string IsActive { get; set; }

        public List<OrderItemList> OrderItemList { get; set; }
        public List<OrderList> OrderList { get; set; }
        public List<PurchageOrderHisory> PurchageOrderHisory { get; set; }
    }

    public class ResponsePurchaseOrderBO
    {
        public List<PurchaseOrderBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// SalePrice, Price and TotalAmount are separate doubles, and this class keeps no rule between
    /// them.
    /// </summary>
    public class OrderItemList
    {
        public int Id { get; set; }
        public int PurchaseOrderId { get; set; }
        public int ItemBrandId { get; set; }
        public int Quantity { get; set; }
        public double SalePrice { get; set; }
        public double Price { get; set; }
        public double TotalAmount { get; set; }
        /// <summary>
        /// OrderItemStatus and CancelReason are free strings; no set of statuses is defined here.
        /// </summary>
        public string OrderItemStatus { get; set; }
        public string ItemName { get; set; }
        public string ColorName { get; set; }
        public string SIzeName { get; set; }
        public string WeightName { get; set; }
        public string CancelReason { get; set; }
    }

    /// <summary>
    /// An order header together with firm and branch details. Its TotalAmount and TotalItem are
    /// independent of PurchaseOrderBO's own totals.
    /// </summary>
    public class OrderList
    {
        public int Id { get; set; }
        public int FirmId { get; set; }
        public string FirmName { get; set; }
        public string MobileNo { get; set; }
        public string OtherContactNo { get; set; }
        public string Address { get; set; }
        public string MailId { get; set; }
        public string OwnerName { get; set; }
        public string RegistrationNo { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string OrderDate { get; set; }
        public string OrderRecieveDate { get; set; }
        public double TotalAmount { get; set; }
        public int TotalItem { get; set; }
        public string Remarks { get; set; }
        public string BranchName { get; set; }
        public string BranchLogo { get; set; }
        public string BranchAddress { get; set; }
        public string AddressLine2 { get; set; }
        public string OrderStatus { get; set; }
        /// <summary>
        /// OrderStatus and OrderCompleteStatus are two separate strings, and nothing here keeps
        /// them in step.
        /// </summary>
        public string OrderCompleteStatus { get; set; }
    }

    /// <summary>
    /// History row tied to an order through PurchaseOrderId. OrderNo is a separate int and
    /// Createdate is a string.
    /// </summary>
    public class PurchageOrderHisory
    {
        public int Id { get; set; }
        public int PurchaseOrderId { get; set; }
        public int OrderNo { get; set; }
        public string Createdate { get; set; }
        public string Remarks { get; set; }
    }


    /// <summary>
    /// Internal and without members, so it holds no data and can be referenced only inside this
    /// assembly.
    /// </summary>
    class PurchaseOrderItemListBO
    {
    }
}
