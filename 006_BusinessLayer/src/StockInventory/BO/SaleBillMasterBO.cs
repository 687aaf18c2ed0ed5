/*
 * SaleBillMasterBO is one wide object for sale billing. It holds an Action, buyer ids (student,
 * staff, class, section, hostel, wallet), amounts, payment details, date ranges, two JSON strings
 * and four lists. SaleItemList rows describe items being sold, and BillMasterList rows hold bill
 * headers with most amounts as strings. BillSaleItemList rows hold the items of a bill, and
 * StudentDetailsBO rows hold a student's balance and class. Nothing here computes totals or
 * balances, so every amount is whatever the caller assigned.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class SaleBillMasterBO
    {
        /// <summary>
        /// StudentIdList and ClassSectionIds are single strings, and the class sets no separator or
        /// format for the ids inside them.
        /// </summary>
        public string StudentIdList { get; set; }
        public string ItemName { get; set; }
        public int NCode { get; set; }
        public int Quantity { get; set; }
        public int FeeGroupId { get; set; }
        public int ItemBrandId { get; set; }
        public int HostelId { get; set; }
        public int GroupId { get; set; }
        public double SalePrice { get; set; }
        public string ClassSectionIds { get; set; }
        public string HouseName { get; set; }
        /// <summary>
        /// ToAdm and FromAdm are strings with no ordering check, so FromAdm may hold a value that
        /// comes after ToAdm.
        /// </summary>
        public string ToAdm { get; set; }
        public string FromAdm { get; set; }
        /// <summary>
        /// JsonData and JsonData2 hold text only; nothing here parses or validates them.
        /// </summary>
        public string JsonData { get; set; }
        public string JsonData2 { get; set; }
        public string Action { get; set; }
        public int SaleId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public int StaffId { get; set; }
        public int TotalItem { get; set; }
        /// <summary>
        /// TotalAmount, Discount, TotalPaidAmount, RecievedAmount and Balance are independent
        /// doubles. With TotalAmount 500, Discount 50 and RecievedAmount 300, this class does not
        /// set Balance to 150; Balance keeps whatever was assigned.
        /// </summary>
        public double TotalAmount { get; set; }
        public double Discount { get; set; }
        public double TotalPaidAmount { get; set; }
        public double RecievedAmount { get; set; }
        public double Balance { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string TransactionNo { get; set; }
        public string Remarks { get; set; }
        public string BillDate { get; set; }

        /// <summary>
        /// PreviousBalance is an int while Balance is a double, so PreviousBalance cannot hold a
        /// fractional amount.
        /// </summary>
        public int PreviousBalance { get; set; }
        public int walletId { get; set; }
        public int CreatedBy { get; set; }

        public int BillNo { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings with no format or ordering check.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }


        /// <summary>
        /// All four lists stay null until assigned.
        /// </summary>
        public List<SaleItemList> SaleItemList { get; set; }

        public List<StudentDetailsBO> StudentDetailsBO { get; set; }

        public List<BillMasterList> BillMasterList { get; set; }
        public List<BillSaleItemList> BillSaleItemList { get; set; }
    }

    public class ResponseSaleBillMasterBO
    {
        public List<SaleBillMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class SaleItemList
    {
        public string AdmNo { get; set; }
        public string ItemName { get; set; }
        public string BillDate { get; set; }
        public int GroupId { get; set; }
        public int ItemBrandId { get; set; }
        public int Quantity { get; set; }
        public double SalePrice { get; set; }
        public double TotalAmount { get; set; }
       
    }

    /// <summary>
    /// Bill header row. ItemSaleMasterId and BillNo are nullable, so a row can exist without
    /// either. StudentId and StaffId are strings here though ints in SaleBillMasterBO.
    /// </summary>
    public class BillMasterList
    {
        public int Id { get; set; }
        public int? ItemSaleMasterId { get; set; }
        public int BranchId { get; set; }
        public int? BillNo { get; set; }
        public string StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string StudentMobileNo { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string RollNo { get; set; }
        public string StaffName { get; set; }
        public string StaffMobileNo { get; set; }
        public string StaffId { get; set; }
        public string TotalItem { get; set; }
        public string TotalAmount { get; set; }
        public string Discount { get; set; }
        public string TotalPaidAmount { get; set; }
        public string RecievedAmount { get; set; }
        public string Balance { get; set; }
        /// <summary>
        /// Cash and Online are separate strings beside PaymentMode, and this class does not tie
        /// them to TotalPaidAmount.
        /// </summary>
        public string Cash { get; set; }
        public string Online { get; set; }
        public string ItemName { get; set; }
        public string PaymentMode { get; set; }
        public string BillDate { get; set; }
        public string BranchName { get; set; }
        public string Address { get; set; }
        public string Mobile { get; set; }
        public string BankName { get; set; }
        public string TransactionNo { get; set; }
        public string Remarks { get; set; }
        public string PreviousBalance { get; set; }
        public string SalePrice { get; set; }
        public string Quantity { get; set; }
        /// <summary>
        /// RowNo is set by whoever builds the rows; nothing here numbers them.
        /// </summary>
        public int RowNo { get; set; }
    }
    /// <summary>
    /// Item line of a bill, linked through BillNo and ItemSaleMasterId. Both are non-nullable ints
    /// here but nullable in BillMasterList, so a missing value reads as 0.
    /// </summary>
    public class BillSaleItemList
    {
        public int StudentId { get; set; }
        public int Id { get; set; }
        public int BillNo { get; set; }
        public int ItemSaleMasterId { get; set; }
        public string SalePrice { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public string Quantity { get; set; }
        public string TotalAmount { get; set; }
        public string ItemName { get; set; }
        public string BrandName { get; set; }
        public string ColorName { get; set; }
        public string SIzeName { get; set; }
        public string WeightName { get; set; }
    }


    /// <summary>
    /// Student summary row. CurrentBalance, TotalCredit and TotalDebit are strings, and no relation
    /// between them is enforced here.
    /// </summary>
    public class StudentDetailsBO
    {
        public int StudentMasterId { get; set; }
        public string AdmissionNumber { get; set; }
        public string CurrentBalance { get; set; }

        public string TotalCredit { get; set; }
        public string TotalDebit { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public int RollNo { get; set; }
        public string SectionName { get; set; }
        public string StudentName { get; set; }
    }
}
