/*
 * Plain data carriers for a signed-in user's session and related lookups, with no logic of their
 * own. AppAccessSession gathers identity, company, school, branch, date-format and student fields.
 * ResponseAppAccessSession wraps a list of them with a code and message, which is what
 * Login.BindCompanyDetail returns. TableData holds value/display pairs, such as the team roles
 * built by Login.GetEmployeeRole.
 */
using System.Collections.Generic;

namespace BAL
{
    /// <summary>
    /// Every member is an auto-property with no validation, so unset strings and lists stay null
    /// and unset ints stay 0. Login.BindCompanyDetail fills only Logo on the objects it creates.
    /// </summary>
    public class AppAccessSession
    {

        public string AppAccessId
        {
            get;
            set;
        }
        public int AppAccessSessionID
        {
            get;
            set;
        }
        public string AppAccessUID
        {
            get;
            set;
        }
        public string AppAccessPWD
        {
            get;
            set;
        }
        public string AppAccessDisplayName
        {
            get;
            set;
        }
        public int AppAccessTypeID
        {
            get;
            set;
        }
        public string AppAccessTypeName
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as text, and nothing here parses or checks its format; the same holds for
        /// DateShort, DateLong, Sdate and Ldate.
        /// </summary>
        public string LastLoginTime
        {
            get;
            set;
        }
        public string ReferenceType
        {
            get;
            set;
        }
        public int ReferenceUser
        {
            get;
            set;
        }
        public string ProfileName
        {
            get;
            set;
        }
        public int ProfileID
        {
            get;
            set;
        }
        public int BRID
        {
            get;
            set;
        }
        
        public string LoginImage
        {
            get;
            set;
        }

        public int HaveStudy { get; set; }
        public int CompanyID { get; set; }
        public int SchoolId
        {
            get;
            set;
        }
        public int BranchId
        {
            get;
            set;
        }
        /// <summary>
        /// Not initialised here, so it is null until assigned; the same applies to AppAccessType
        /// and TeamRole.
        /// </summary>
        public List<Branch> BranchIdList { get; set; }

        public List<StaffAppAccessType> AppAccessType { get; set; }

        public string CompanyCode { get; set; }

        public string SchoolName
        {
            get;
            set;
        }

		public string CompanyName
		{
			get;
			set;
		}

		public string Key
        {
            get;
            set;
        }

        public string ApplicationURL
        {
            get;
            set;
        }

        public string Logo
        {
            get;
            set;
        }


        public string DateShort
        {
            get;
            set;
        }

        public string DateLong
        {
            get;
            set;
        }

        public int WeekStartDay
        {
            get;
            set;
        }

        public string DayHours
        {
            get;
            set;
        }

        public string Sdate
        {
            get;
            set;
        }

        public string Ldate
        {
            get;
            set;
        }

        /// <summary>
        /// Login.GetEmployeeRole produces lists of this shape, with each ValueField passed through
        /// EncodeDecode.Encode and each DisplayField left as read.
        /// </summary>
        public List<TableData> TeamRole { get; set; }

        public string StudentId { get; set; }

        public string StudentName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string Image { get; set; }
        public string SessionParentId { get; set; }

        public string StudentBranchId { get; set; }
        public string StudentClassId { get; set; }
        public string StudentSectionId { get; set; }
        public string RequestData { get; set; }

        public string AccessCodeData { get; set; }

    }

    /// <summary>
    /// On failure BindCompanyDetail sets responseCode to "0" and responseObject to null. On success
    /// responseObject is a list that may be empty but is not null.
    /// </summary>
    public class ResponseAppAccessSession
    {
        public List<AppAccessSession> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
    }

    public class TableData
    {
        public string ValueField { get; set; }
        public string DisplayField { get; set; }
    }

    /// <summary>
    /// Both bounds are strings, and nothing here checks that they parse or that startdate comes
    /// before enddate.
    /// </summary>
    public class Mydates
    {
        public string startdate { get; set; }
        public string enddate { get; set; }
    }


}
