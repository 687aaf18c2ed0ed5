/*
 * Holds tender data for a branch. TenderBO carries one tender's fields plus an Action string and
 * three nested lists: tenders joined with applying companies, a second list of the same shape, and
 * tender news items. ResponseTenderBO returns a list of TenderBO with a response code, message and
 * count. Prices, dates and statuses are all strings, so these types do no arithmetic, date
 * comparison or status check.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Action is a plain string that lets one object serve several operations. The code that reads
    /// it decides which case applies.
    /// </summary>
    public class TenderBO
    {
        public string Action { get; set; }
        /// <summary>
        /// Int32 is the same type as int, so these ids behave exactly like the int ids in the other
        /// classes.
        /// </summary>
        public Int32 BranchId { get; set; }
        public string BranchName { get; set; }
        public Int32 Tender_Id { get; set; }
        public string TenderName { get; set; }
        public string AdvNo { get; set; }
        public string TenderDes { get; set; }
        public string ItemNo { get; set; }
        public string ItemPrice { get; set; }
        public string OtherInfo { get; set; }
        public string Attachment { get; set; }
        public string Status { get; set; }
        public string CreateOn { get; set; }
        public string LastDate { get; set; }
        public List<TenderListWithAppliedandCompanyDetails> TenderListWithAppliedandCompanyDetails { get; set; }
        public List<TenderListanother> TenderListanother { get; set; }
        public List<TenderNews> TenderNews { get; set; }
        
        
    }

    /// <summary>
    /// Wrapper whose RecordCount is set on its own, not computed from responseObject.
    /// </summary>
    public class ResponseTenderBO
    {
        public List<TenderBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One tender row joined with one applying company. tenderStatus, AppliedCompanyStatus and
    /// CompanyStatus are three separate strings, so the tender, the application and the company
    /// each keep their own status.
    /// </summary>
    public class TenderListWithAppliedandCompanyDetails
    {
        public Int32 Tender_Id { get; set; }
        public string TenderName { get; set; }
        public string AdvNo { get; set; }
        public string TenderDes { get; set; }
        public string ItemNo { get; set; }
        public string ItemPrice { get; set; }
        public string OtherInfo { get; set; }
        public string Attachment { get; set; }
        public string tenderStatus { get; set; }
        public string CreateOn { get; set; }
        public string LastDate { get; set; }
        /// <summary>
        /// Tender_Applied_Id and Company_Reg_Id are strings, unlike the int Tender_Id, so they can
        /// hold null where an int id could not.
        /// </summary>
        public string Tender_Applied_Id { get; set; }
        public string TenderPrice { get; set; }
        public string EstCompleteTime { get; set; }
        public string AppliedCompanyStatus { get; set; }
        public string Company_Reg_Id { get; set; }
        public string Company_Name { get; set; }
        public string Company_Type { get; set; }
        public string Owner_Name { get; set; }
        public string GST { get; set; }
        public string PAN { get; set; }
        public string TAN { get; set; }
        public string MobilleNo { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string HeadOffice { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string CompanyStatus { get; set; }
    }

    /// <summary>
    /// Has exactly the same members as TenderListWithAppliedandCompanyDetails but is a separate
    /// type. An instance of one cannot be assigned to the other, so values must be copied member by
    /// member.
    /// </summary>
    public class TenderListanother
    {
        public Int32 Tender_Id { get; set; }
        public string TenderName { get; set; }
        public string AdvNo { get; set; }
        public string TenderDes { get; set; }
        public string ItemNo { get; set; }
        public string ItemPrice { get; set; }
        public string OtherInfo { get; set; }
        public string Attachment { get; set; }
        public string tenderStatus { get; set; }
        public string CreateOn { get; set; }
        public string LastDate { get; set; }
        public string Tender_Applied_Id { get; set; }
        public string TenderPrice { get; set; }
        public string EstCompleteTime { get; set; }
        public string AppliedCompanyStatus { get; set; }
        public string Company_Reg_Id { get; set; }
        public string Company_Name { get; set; }
        public string Company_Type { get; set; }
        public string Owner_Name { get; set; }
        public string GST { get; set; }
        public string PAN { get; set; }
        public string TAN { get; set; }
        public string MobilleNo { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string HeadOffice { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string CompanyStatus { get; set; }
    }

    /// <summary>
    /// A news item tied to a branch. Date and Status are strings with no format enforced, and
    /// CategoryCode is a plain int.
    /// </summary>
    public class TenderNews
    {
        public Int32 Tender_News_ID { get; set; }
        public Int32 BranchId { get; set; }
        public string BranchName { get; set; }
        public string Title { get; set; }
        public string Des { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
        
        public int CategoryCode { get; set; }
    }
}
