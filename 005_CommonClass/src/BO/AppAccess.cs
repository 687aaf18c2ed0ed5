/*
 * Request and response shapes for app access. AppAccess extends Common, so it also carries fields
 * such as InsertedUserID and BRID, which CreateAppAccess reads.
 */
using System.Collections.Generic;

namespace CommonClass.BO
{
    public class AppAccess : Common
    {
        public int IsActive { get; set; }
        public string SAppAccessID { get; set; }
        public string AppAccessPWD { get; set; }
        public int AppAccessTypeID { get; set; }
        public int SchoolId { get; set; }
        public string AppAccessTypeName { get; set; }
        public string LastLoginTime { get; set; }
        public string UserRelationType { get; set; }
        public string ReferenceType { get; set; }
        public int ReferenceUser { get; set; }
        public string ProfileID { get; set; }
        public string ProfileName { get; set; }
        public string ProfileTypeID { get; set; }
    }
    /// <summary>
    /// CreateAppAccess sets only responseCode and responseMessage here; responseObject is null and
    /// RecordCount keeps its default of 0.
    /// </summary>
    public class ResponseAppAccess
    {
        public List<AppAccess> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
