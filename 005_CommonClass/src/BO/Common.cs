/*
 * Shared base fields for business objects, plus the request, row and response types used by the
 * linkup lookup. AppAccess, History and ProductMaster inherit Common, so every field here travels
 * with them. RequestLinkupInfo, LinkupInfo and ResponseLinkupInfo are the input, the per-row
 * result and the envelope for GetLinkupInfo.
 */
using System.Collections.Generic;

namespace CommonClass.BO
{
    public class Common
    {
        public int CompanyID { get; set; }
        public int LanguageID { get; set; }
        public int InsertedUserID { get; set; }
        public string InsertedDateTime { get; set; }
        public bool IsDeleted { get; set; }
        public string Key { get; set; }
        public int CountryID { get; set; }
        public int RightID { get; set; }
        public string SRightID { get; set; }
        public string CountryName { get; set; }
        public string LanguageName { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SearchText { get; set; }
        public int StatusID { get; set; }
        public string StatusName { get; set; }
        public string RemarkCommon { get; set; }
        public string Action { get; set; }
        public string ActionName { get; set; }
        public string ShortDateFormat { get; set; }
        public string LongDateFormat { get; set; }
        public int BMCGCode { get; set; }
        public int PICGCode { get; set; }
        public int PICEntityID { get; set; }
        public string AppAccessID { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string UserType { get; set; }
        public int UserTypeID { get; set; }
        public string Source { get; set; }
        public string AppAccessUID { get; set; }
        public string DateShort { get; set; }
        public string DateLong { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StageId { get; set; }
        public string ModuleID { get; set; }
        public string InsertedRoleID { get; set; }
        public string TeamTypeCode { get; set; }
        public string EmployeeID { get; set; }
        public string AppAccessDisplayName { get; set; }
        public int LoginUserID { get; set; }
        public string[] ArrayList { get; set; }
        public int DocID { get; set; }
        public int TaskID { get; set; }
        public int TaskGroupID { get; set; }
        public int ProjectVersionID { get; set; }
        public string ProjectName { get; set; }
        public string TaskName { get; set; }
        public string BRID { get; set; }
        public string employeeList { get; set; }
        public string CompanyCode { get; set; }
        public string BMCEntityID { get; set; }
        public string UserRoleID { get; set; }
        public string EmailID { get; set; }
        public string CommonStatus { get; set; }
    }
	public class RequestLinkupInfo
    {
		public string SId { get; set; }
    }
    public class LinkupInfo
    {
        /// <summary>
        /// GetLinkupInfo never assigns this, so returned rows carry 0.
        /// </summary>
        public int AppaccessId { get; set; }
        /// <summary>
        /// Filled from the StudentMasterId column of the procedure's result.
        /// </summary>
        public int BRId { get; set; }
    }
    public class ResponseLinkupInfo
    {
        /// <summary>
        /// Null when GetLinkupInfo caught an exception; otherwise a list that may be empty.
        /// </summary>
        public List<LinkupInfo> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// GetLinkupInfo never sets this, so it stays 0 however many rows come back.
        /// </summary>
        public int RecordCount { get; set; }
    }
}
