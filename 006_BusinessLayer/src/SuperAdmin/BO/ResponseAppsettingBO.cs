/*
 * Wraps app setting results with a response code, a message and a count, and defines the row types
 * AppsettingBO uses: AppSettingList and BranchIdList.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class ResponseAppsettingBO
    {
        public List<AppsettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One app setting row per school branch. It holds the sender id and auth key, the app version,
    /// and normal and dashboard update values. The ids are integers and everything else, including
    /// IsActive, is a string.
    /// </summary>
    public class AppSettingList
    {
        public int Id { get; set; }
        public string AppName { get; set; }
        public string AppSenderId { get; set; }
        public string AppSenderAuthKey { get; set; }
        public string AppVersion { get; set; }
        public int schoolId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string SchoolName { get; set; }
        public string IsActive { get; set; }
        public string NormalUpdate { get; set; }
        public string NormalUpdateCode { get; set; }
        public string DashboardUpdate { get; set; }
    }

    
    /// <summary>
    /// A single branch id, used in AppsettingBO's BranchIdList to pass several branches at once.
    /// </summary>
    public class BranchIdList
    {
        public int BranchId { get; set; }
       
    }
}
