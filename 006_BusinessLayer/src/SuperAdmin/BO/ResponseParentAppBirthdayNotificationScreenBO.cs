/*
 * Holds one birthday notification for a parent with the student's name and image, a frame and a
 * merged image, returned in lists by ResponseParentAppBirthdayNotificationScreenBO.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseParentAppBirthdayNotificationScreenBO
    {
        public List<ParentAppBirthdayNotificationScreenBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ParentAppBirthdayNotificationScreenBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string ParentId { get; set; }
        public string NotificationDate { get; set; }
        /// <summary>
        /// StudentId and ParentId are strings here, while BranchId is an int.
        /// </summary>
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string StudentImage { get; set; }
        public string BirthdayFrame { get; set; }
        public string MergedImage { get; set; }
    }
}
