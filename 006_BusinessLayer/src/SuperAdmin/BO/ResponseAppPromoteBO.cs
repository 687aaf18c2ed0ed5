/*
 * Carries app-promotion data in three shapes. ResponseAppPromoteBO wraps a list of AppPromoteBO
 * records with a code, a message and a count. Each AppPromoteBO can hold a list of AppPromoteList
 * entries with a title, message, store links and flags. Every member is a plain auto-property with
 * no checks, so an unset list stays null and an unset int reads 0.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class AppPromoteBO
    {
        public string Action { get; set; }
        public int IsActive { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public int ParentId { get; set; }
        public int AppAccessId { get; set; }
        /// <summary>
        /// Nothing creates this list, so code that reads it must handle null before iterating.
        /// </summary>
        public List<AppPromoteList> AppPromoteList { get; set; }
    }

    public class ResponseAppPromoteBO
    {
        public List<AppPromoteBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is set on its own and is not derived from responseObject, so it need not
        /// equal the list's Count.
        /// </summary>
        public int RecordCount { get; set; }
    }
    public class AppPromoteList
    {
        public int IsActive { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string AndroidLink { get; set; }
        public string AppleLink { get; set; }
        /// <summary>
        /// These flags are ints rather than bools, so any value, not just 0 and 1, can be stored.
        /// </summary>
        public int IsForcfully { get; set; }
        public int IsLogout { get; set; }
        public int IsClosed { get; set; }
        public string FromApp { get; set; }
        public string ToApp { get; set; }
        public string CompanyCode { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public int AppAccessId { get; set; }
        public string AppId { get; set; }
    }

}
