/*
 * Holds two groups of types. The first is a single-student record for mess enrolment. The second
 * is the purchase-order set: a request carrying order headers and order lines, and its response
 * wrapper. Headers and lines share OrderNo, the only field common to both, and the request keeps
 * them as separate lists. Dates in these types are strings, and money and quantity values are
 * doubles.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    /// <summary>
    /// StudentsList describes one student, not a collection. It holds both StudentId and
    /// StudentMessId, with display names such as ClassName and SectionName beside each id.
    /// </summary>
    public class StudentsList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }

        public string BranchName { get; set; }
        public int StudentId { get; set; }
        public int StudentMessId  { get; set; }
        public string StudentName { get; set; }
        public int MessId { get; set; }
        public string MessName { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public int GenderId { get; set; }
        public string GenderName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string DOB { get; set; }
        public string RollNo { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string Category { get; set; }
        public string AadharNumber { get; set; }
        public string StudentType { get; set; }
        public string AdmissionNumber { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string FamilyIdNo { get; set; }
        public string HouseName { get; set; }
        public string ImagePath { get; set; }
        public string UseTransport { get; set; }
        public string SRNNo { get; set; }
        public string IsActive { get; set; }
        public string JoiningDate { get; set; }

    }
    /// <summary>
    /// OrderDetail and OrderItemList are kept side by side; nothing in this type checks that each
    /// item's OrderNo matches a header.
    /// </summary>
    public class OrderMasterBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public List<OrderDetail> OrderDetail { get; set; }
        public List<OrderItemList> OrderItemList { get; set; }
    }
    /// <summary>
    /// Response wrapper returning OrderMasterBO objects with a code, message and record count.
    /// </summary>
    public class ResponseOrderMasterBO
    {
        public List<OrderMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One order header, pairing ids with display names for firm, state and city. It also carries
    /// cancellation fields and audit fields, including UpdateCount. OrderCompleteStatus is an int,
    /// whereas IsActive is text.
    /// </summary>
    public class OrderDetail
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int OrderNo { get; set; }
        public int FirmId { get; set; }
        public string FirmName { get; set; }
        public string OrderDate { get; set; }
        public string EstimateRecieveDate { get; set; }
        public string OrderRecieveDate { get; set; }
        public double TotalAmount { get; set; }
        public string IsActive { get; set; }
        public string CreateOn { get; set; }
        public string IpAddress { get; set; }
        public int LastUpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
        public string LastUpdatedIpAddress { get; set; }
        public int UpdateCount { get; set; }
        public string Remarks { get; set; }
        public int CancelOrderBy { get; set; }
        public string CancelRegion { get; set; }
        public string CancelDate { get; set; }
        public int OrderCompleteStatus { get; set; }
        public string FromAddress { get; set; }
        public string ToAddress { get; set; }
        public string MailId { get; set; }
        public string OwnerName { get; set; }
        public string MobileNo { get; set; }
        public string State { get; set; }
        public string StateName { get; set; }
        public string City { get; set; }
        public string CityName { get; set; }
        public string RegistrationNo { get; set; }
    }
    /// <summary>
    /// An order line; TotalAmount is stored as given, with no calculation from Price and Quantity
    /// here.
    /// </summary>
    public class OrderItemList
    {
        public int OrderNo { get; set; }
        public int ItemId { get; set; }
        public int UnitId { get; set; }
        public string ItemName { get; set; }
        public string UnitName { get; set; }
        public double Price { get; set; }
        public double Quantity { get; set; }
        public double TotalAmount { get; set; }
    }
}
