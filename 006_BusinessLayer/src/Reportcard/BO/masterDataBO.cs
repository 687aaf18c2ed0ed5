/*
 * Defines Common, a general carrier for company, user, paging, search, date range, status,
 * location, app access and common-master fields. ResponseCommon wraps a list of Common objects
 * with a code, a message and a count. Neither type has logic, so each member holds 0 or null until
 * code sets it.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class Common
    {
        public int CompanyID { get; set; }
        public int InsertedUserID { get; set; }
        public string InsertedDateTime { get; set; }
        public string Key { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public string HaveStudy { get; set; }
        /// <summary>
        /// PageIndex and PageSize both default to 0, and the type sets no starting page or page
        /// size, so the reader decides what 0 means.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SearchText { get; set; }
        public int StatusID { get; set; }
        public string Pincode { get; set; }
        public string StatusName { get; set; }
        public string RemarkCommon { get; set; }
        public string Action { get; set; }
        public string Path { get; set; }
        public int CommonId { get; set; }
        public int DataCount { get; set; }
        public string ShortDateFormat { get; set; }
        public string LongDateFormat { get; set; }
        public int AppAccessID { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string UserType { get; set; }
        public int UserTypeID { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, so this type checks neither their format nor their
        /// order.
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
        /// <summary>
        /// CommonMasterCode and CommonMasterValueCode are strings here but ints in the report card
        /// master types, so passing values between them needs a conversion.
        /// </summary>
        public string CommonMasterCode { get; set; }

        public int CommonMasterValueId { get; set; }
        public string CommonMasterValueCode { get; set; }
        public string CommonMasterValueName { get; set; }



    }

    public class ResponseCommon
    {
        public List<Common> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
