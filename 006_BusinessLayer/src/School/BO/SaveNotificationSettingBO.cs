/*
 * Input for the notification permission save: CreatedBy, SchoolId, BranchId and both lists are
 * sent to the procedure. The save method does not read Action, AppAccessTypeId or ModuleId, and
 * its response only gets a code and message.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.School.BO
{
    public class SaveNotificationSettingBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int AppAccessTypeId { get; set; }
        public int ModuleId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Both lists must be non-null for the save to run; either may be empty.
        /// </summary>
        public List<StaffNotificationPermissionList> staffNotificationPermissionList { get; set; }
        public List<StaffList> staffList { get; set; }
    }

    public class ResponseSaveNotificationSettingBO
    {
        public List<SaveNotificationSettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class StaffNotificationPermissionList
    {
        public int MenuId { get; set; }
        public int NotificationStatus { get; set; }
    }

    public class StaffList
    {
        public int StaffId { get; set; }
    }
}
