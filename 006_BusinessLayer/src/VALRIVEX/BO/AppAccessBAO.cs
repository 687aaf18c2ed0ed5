/*
 * Defines the login-session data passed between layers. AppAccessSession holds one user's access
 * fields: credentials, OTP flags, profile, company, school and branch details, and two child
 * lists. ResponseAppAccessSession wraps a list of sessions with a code and a message.
 * AppAccessSession inherits every member of Common, so it also carries that class's paging,
 * date-format and user fields. OTP is a separate flat record for an OTP action. No type here
 * validates or computes anything.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using BusinessLayer.SuperAdmin.BO;

namespace BusinessLayer.VALRIVEX.BO
{
    public class UserBranch
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
    }

    public class StaffAppAccessList
    {
        public int AppAccessType { get; set; }
    }

    public class AppAccessSession : Common
    {
        /// <summary>
        /// Is2FA, IsSmsOTP and LoginOTP are plain ints, so any integer is accepted and nothing
        /// limits the flags to 0 or 1.
        /// </summary>
        public int Is2FA { get; set; }
        public int IsSmsOTP { get; set; }
        public int LoginOTP { get; set; }
        public string DeviceDetails { get; set; }
        /// <summary>
        /// C# names are case-sensitive, so this string AppAccessId and the int AppAccessID
        /// inherited from Common are separate properties, each with its own value.
        /// </summary>
        public string AppAccessId { get; set; }
        public int AppAccessSessionID { get; set; }
        public string AppAccessUID { get; set; }
        public string AppAccessPWD { get; set; }
        /// <summary>
        /// This int AppAccessTypeID is distinct from the string AppAccessTypeId inherited from
        /// Common, so setting one leaves the other unchanged.
        /// </summary>
        public int AppAccessTypeID { get; set; }
        public string AppAccessTypeName { get; set; }
        public string LastLoginTime { get; set; }
        public string ReferenceType { get; set; }
        public int ReferenceUser { get; set; }
        public string ProfileName { get; set; }
        public int ProfileID { get; set; }
        public string LoginImage { get; set; }
        public string CompanyName { get; set; }
        public string ApplicationURL { get; set; }
        public string Logo { get; set; }
        public string DateShort { get; set; }
        public string DateLong { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
        public string EnrollmentNo { get; set; }
        public string MachineId { get; set; }

        /// <summary>
        /// Both lists are null until a caller assigns them, so readers must check before iterating.
        /// </summary>
        public List<UserBranch> BranchIdList { get; set; }
        public List<StaffAppAccessList> AppAccessList { get; set; }

        public int SchoolId { get; set; }
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public string SchoolName { get; set; }
       
    }

    public class ResponseAppAccessSession
    {
        public List<AppAccessSession> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
    }

    public class OTP
    {
        public int SchoolId { get; set; }
        public string Action { get; set; }
        public string DateTime { get; set; }
        public string UserName { get; set; }
        public string StaffName { get; set; }
        public string MobileNo1 { get; set; }
        public string ImagePath { get; set; }
        public int StaffId { get; set; }
        public int LoginOTP { get; set; }
    }
}
