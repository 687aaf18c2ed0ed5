/*
 * Request and row shape for reading notification settings. SchoolId, BranchId, StaffId and
 * CategoryId go to the read procedure, while MenuId, MenuName, StaffName and NotificationStatus
 * are filled from each returned row. The response wraps that list with a code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.School.BO
{
    public class NotificationSettingBO
    {
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int CategoryId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int MenuId { get; set; }
        public string MenuName { get; set; }
        public int NotificationStatus { get; set; }
    }

    public class ResponseNotificationSettingBO
    {
        public List<NotificationSettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
