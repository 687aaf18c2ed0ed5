/*
 * Base type for the library data objects, holding shared request context such as paging, search
 * text, dates, user identity and location. BookMaster, BookRackMaster and ClassMaster inherit
 * these fields, so any of them can carry paging and search input. ResponseCommon wraps a list of
 * them with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    /// <summary>
    /// Each property has an explicit default, so a new instance has 0 for numbers, null for strings
    /// and false for IsDeleted. PageIndex and PageSize both start at 0.
    /// </summary>
    public class Common
    {

        public int CompanyID { get; set; } =0;
        public int BookIssueSchoolId { get; set; } = 0;
        public int BookIssueBranchId { get; set; } = 0;
        public int LanguageID { get; set; } = 0;
        public int InsertedUserID { get; set; } = 0;
        /// <summary>
        /// A string, not a DateTime; no parsing is done here.
        /// </summary>
        public string InsertedDateTime { get; set; } = null;
        public bool IsDeleted { get; set; } = false;
        public string Key { get; set; } = null;
        public int CountryID { get; set; } = 0;
        public string CountryName { get; set; } = null;
        public string LanguageName { get; set; } = null;
        public int PageIndex { get; set; } = 0;
        public int PageSize { get; set; } = 0;
        public string SearchText { get; set; } = null;
        public int StatusID { get; set; } = 0;
        public string Pincode { get; set; } = null;
        public string StatusName { get; set; } = null;
        public string RemarkCommon { get; set; } = null;
        public string Action { get; set; } = null;
        public int DataCount { get; set; } = 0;
        public string ShortDateFormat { get; set; } = null;
        public string LongDateFormat { get; set; } = null;
        public int AppAccessID { get; set; } = 0;
        public string UserName { get; set; } = null;
        public string Email { get; set; } = null;
        public string UserType { get; set; } = null;
        public int UserTypeID { get; set; } = 0;
        public string FromDate { get; set; } = null;
        public string ToDate { get; set; } = null;
        public int StageId { get; set; } = 0;
        public string InsertedRoleID { get; set; } = null;
        public int TeamTypeCode { get; set; } = 0;
        public int EmployeeID { get; set; } = 0;
        public string AppAccessDisplayName { get; set; } = null;
        public int LoginUserID { get; set; } = 0;
        /// <summary>
        /// Has no initializer, so it stays null until assigned, and the same holds for
        /// ArrayemployeeList.
        /// </summary>
        public string[] ArrayList { get; set; }
        public int DocID { get; set; } = 0;
        public int TaskID { get; set; } = 0;
        public int TaskGroupID { get; set; } = 0;
        public int ProjectVersionID { get; set; } = 0;
        public string ProjectName { get; set; } = null;
        public string TaskName { get; set; } = null;
        public int BRID { get; set; } = 0;
        public string employeeList { get; set; } = null;
        public string CompanyCode { get; set; } = null;
        public int CityId { get; set; } = 0;
        public string CityName { get; set; } = null;
        public string[] ArrayemployeeList { get; set; }
        public string CallFor { get; set; } = null;
        public long MasterRecordID { get; set; } = 0;
        public string ProfileLogoImage { get; set; } = null;
    }

    /// <summary>
    /// RecordCount is set on its own and is not computed from the list.
    /// </summary>
    public class ResponseCommon
    {
        public List<Common> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }
}
