/*
 * Declares Common, a base class of shared fields, and ResponseCommon, which returns a list of
 * Common with a code, a message and a record count. Common covers audit, paging, search, status,
 * date formats, user and app-access details, location and master-value lookups. AppAccessSession
 * and ClassMaster both derive from Common, so every member added here appears on both of them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using BusinessLayer.SuperAdmin.BO;

namespace BusinessLayer.VALRIVEX.BO
{
    public class Common
    {
        public string DeactivatedBy { get; set; }
        public string DeactivatedDateTime { get; set; }
        public int CompanyID { get; set; }
        public int CommonId { get; set; }
        public int InsertedUserID { get; set; }
        public string InsertedDateTime { get; set; }
        public string Key { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public string HaveStudy { get; set; }
        public string DashboardURL { get; set; }
        /// <summary>
        /// PageIndex and PageSize are ints defaulting to 0; this type applies no paging and does
        /// not fix whether the index starts at 0 or 1.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SearchText { get; set; }
        public int StatusID { get; set; }
        public string Pincode { get; set; }
        public string StatusName { get; set; }
        public string RemarkCommon { get; set; }
        /// <summary>
        /// A derived class that declares its own Action would hide this one; ClassMaster does not,
        /// so its Action is this property.
        /// </summary>
        public string Action { get; set; }
        public string DeActiveStatus { get; set; }
        public string DeActivateRemarks { get; set; }
        public string Path { get; set; }
        public int DataCount { get; set; }
        public string ShortDateFormat { get; set; }
        public string LongDateFormat { get; set; }
        /// <summary>
        /// AppAccessID is an int here while AppAccessTypeId below is a string. AppAccessSession
        /// adds members whose names differ only in case, and C# treats those as separate
        /// properties.
        /// </summary>
        public int AppAccessID { get; set; }
        public string AppAccessName { get; set; }
        public string UserName { get; set; }
        public string SchoolCode { get; set; }
        public string UDISECode { get; set; }
        public string BranchLogo { get; set; }
        public string AdmissionNumber { get; set; }
        public string FatherJob { get; set; }
        public string AppAccessTypeId { get; set; }
        public string Email { get; set; }
        public string UserType { get; set; }
        public int UserTypeID { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, so no check ensures FromDate precedes ToDate.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StageId { get; set; }
        public string AppAccessDisplayName { get; set; }
        public int DocID { get; set; }
        public int BRID { get; set; }
        public string CompanyCode { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public string MobileNo { get; set; }
        public int CommonMasterId { get; set; }
        public int CommonBranchId { get; set; }
        public string CommonMasterCode { get; set; }
        public int CommonMasterValueId { get; set; }
        public string CommonMasterValueCode { get; set; }
        public string CommonMasterValueName { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// CommonBranchMasterList is null until assigned, so readers check it before iterating.
        /// </summary>
        public List<BranchMaster> CommonBranchMasterList { get; set; }
    }

    public class ResponseCommon
    {
        public List<Common> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is set independently of responseObject.Count.
        /// </summary>
        public int RecordCount { get; set; }
    }
}
