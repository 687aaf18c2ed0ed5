/*
 * Holds one anniversary notification for a parent: student and parent names and images, a frame
 * image and a merged image, returned in lists by ResponseParentAppAnniversaryNotificationScreenBO.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ParentAppAnniversaryNotificationScreenBO
    {
        public string Action { get; set; }

        public int BranchId { get; set; }

        /// <summary>
        /// ParentId, StudentId and NotificationDate are strings here, while BranchId is an int.
        /// </summary>
        public string ParentId { get; set; }

        public string NotificationDate { get; set; }

        public string StudentId { get; set; }

        public string StudentName { get; set; }

        public string FatherName { get; set; }

        public string MotherName { get; set; }

        public string FatherImage { get; set; }

        public string MotherImage { get; set; }

        public string AnniversaryFrame { get; set; }

        /// <summary>
        /// MergedImage is its own property beside the frame and parent images; nothing in this
        /// class produces it from them.
        /// </summary>
        public string MergedImage { get; set; }
    }

    public class ResponseParentAppAnniversaryNotificationScreenBO
    {
        public List<ParentAppAnniversaryNotificationScreenBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
