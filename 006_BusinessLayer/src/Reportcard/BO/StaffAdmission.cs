/*
 * Holds staff records for the report card module. ReportcardStaff pairs ids with display text for
 * gender, country, state, city, category and period. It also keeps identity document numbers and
 * file paths, phone numbers, addresses and int flags. ResponseReportcardStaff wraps a list of
 * staff with a code, a message and a count, and neither type contains logic.
 */
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class ReportcardStaff
    {
        public int ReportcardStaffId { get; set; }
        public string ReportcardStaffName { get; set; }
        public string ReportcardStaffCode { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public string  Country { get; set; }
        public int CountryId { get; set; }
        public string State { get; set; }
        public int StateId { get; set; }
        public string City { get; set; }
        public string  JoiningDate { get; set; }
        public string PanNo { get; set; }
        public string AadharNo { get; set; }
        public string OtherDocumentName { get; set; }
        public string OtherDocPath { get; set; }
        /// <summary>
        /// The document id fields sit next to the document number and path strings, but the type
        /// neither links nor validates them against each other.
        /// </summary>
        public int AadharNoId { get; set; }
        public int OtherDocumentId { get; set; }
        public int PanNoId { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ProfilePic { get; set; }
        public string AadharPath { get; set; }
        public string PanPath { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// IsActive and HaveAppacces are ints rather than bools, so they can hold any integer
        /// value, not only 0 and 1.
        /// </summary>
        public int IsActive { get; set; }
        public int HaveAppacces { get; set; }
        public string EmergencyMobileNo { get; set; }
        public int StaffCategoryId { get; set; }
        public string StaffCategory { get; set; }

        public int PeriodId { get; set; }
        public string PeriodName { get; set; }
        public int CityId { get; set; }


    }
    public class ResponseReportcardStaff
    {
        public List<ReportcardStaff> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
