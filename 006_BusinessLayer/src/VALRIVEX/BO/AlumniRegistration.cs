/*
 * Plain data-holder types for a staff ACR report. They are a request type with staff, branch,
 * session and filter fields plus lists of row objects, a response wrapper, a per-staff submission
 * status row, and the row types the request lists carry. None of them define behaviour; they only
 * hold values.
 */
using BusinessLayer.CommonClass;

using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Action, Session and CreatedBy sit beside six lists of row objects and filters such as
    /// EmployeeType, FromMonth, EmployeeStatus and StaffCategoryId.
    /// </summary>
    public class ACRReportBO
    {
        /// <summary>
        /// Kept as a string, as in AnnualConfidentialReport, which repeats this field along with
        /// StaffId, Branchid and Session.
        /// </summary>
        public string noticerecieved { get; set; }
        public int StaffId { get; set; }
        public int Branchid { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public string Session { get; set; }
        public string SessionNew { get; set; }
        /// <summary>
        /// The list properties are not initialised, so they are null until a caller assigns them.
        /// </summary>
        public List<AnnualConfidentialReport> annualConfidentialReport { get; set; }
        public List<AnnualConfidentialReport13> annualConfidentialReport13 { get; set; }
        public List<AnnualConfidentialReport22> annualConfidentialReport22 { get; set; }
        public List<ACRQuestion_14_a> ACRQuestion_14_a { get; set; }

        public List<StaffIdList> StaffIdList { get; set; }
        public string EmployeeType { get; set; }
        public string FromMonth { get; set; }
        public int EmployeeStatus { get; set; }
        public int StaffCategoryId { get; set; }
       

        public List<StaffACRSubmittedorNotSubmitRecord> StaffACRSubmittedorNotSubmitRecord { get; set; }
    }
        /// <summary>
        /// Same four-member shape as the response objects the EnquiryBot methods fill: a result
        /// list, a code, a message and RecordCount.
        /// </summary>
        public class ResponseACRReportBO
    {
        public List<ACRReportBO> responseObject { get; set; }
        public string responseCode { get; set; }

        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Holds one row of submission status per staff member; SubmitDate is held as text, not a
    /// DateTime.
    /// </summary>
    public class StaffACRSubmittedorNotSubmitRecord 
    {
       
        public int StaffId { get; set; }
        
        
        public string StaffName { get; set; }
        public string MobileNo { get; set; }
        public string FatherName { get; set; }
        public string Status { get; set; }
        public string ACRStatus { get; set; }
        
        public string DesignationName { get; set; }
        
        public string SubmitDate { get; set; }
     
    }
        /// <summary>
        /// Holds one staff member's report answers. The underscore-numbered properties are all
        /// strings, so any parsing happens outside this type.
        /// </summary>
        public class AnnualConfidentialReport
    {
        public string noticerecieved { get; set; }
        public int StaffId { get; set; }
        public int Branchid { get; set; }
        public string Session { get; set; }
        public string StaffName { get; set; }
        public string FatherName { get; set; }
        public string JoiningDate { get; set; }
        public string DOB { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Qualification { get; set; }
        public string DesignationName { get; set; }
        public string _6 { get; set; }
        public string _7 { get; set; }
        public string _8 { get; set; }
        public string _11 { get; set; }
        public string _12 { get; set; }
        public string _14_b { get; set; }
        public string _15 { get; set; }
        public string _16 { get; set; }
        public string _17 { get; set; }
        public string _18 { get; set; }
        public string _19 { get; set; }
        public string _20 { get; set; }
        public string _21 { get; set; }
        public string _23 { get; set; }
        public string _24 { get; set; }
        public string _25 { get; set; }
        public string _26 { get; set; }
        public string _27 { get; set; }
        public string _28 { get; set; }
        public string _29 { get; set; }
        public string _30 { get; set; }
        public string _31 { get; set; }
        public string _32_a_1 { get; set; }
        public string _32_a_2 { get; set; }
        public string _32_b_3 { get; set; }
        public string _32_b_4 { get; set; }
        public string _32_b_5 { get; set; }
        public string _32_c_6 { get; set; }
        public string _32_c_7 { get; set; }
        public string _32_c_8 { get; set; }
        public string _33 { get; set; }
        public string Inserted { get; set; }



    }
    /// <summary>
    /// Row types keyed by StaffId and BranchId; unlike ACRReportBO, they spell the branch field
    /// BranchId.
    /// </summary>
    public class AnnualConfidentialReport13
    {
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public string Class { get; set; }
        public string Subject { get; set; }
        public string Periods_Per_Week { get; set; }
    }
    /// <summary>
    /// Each item of annualConfidentialReport22 holds a book or article name, an author and remarks
    /// for one staff member.
    /// </summary>
    public class AnnualConfidentialReport22
    {
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public string Book_ArticalName { get; set; }
        public string Author { get; set; }
        public string Remarks { get; set; }
    }
    /// <summary>
    /// Adds Session to the StaffId and BranchId key, which the other two list row types lack.
    /// </summary>
    public  class ACRQuestion_14_a
    {
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public string Description { get; set; }
    }
    /// <summary>
    /// Wraps a single StaffId so a list of ids can travel as objects in ACRReportBO.StaffIdList.
    /// </summary>
    public class StaffIdList
    {
       
        public int StaffId { get; set; }

    }

}
