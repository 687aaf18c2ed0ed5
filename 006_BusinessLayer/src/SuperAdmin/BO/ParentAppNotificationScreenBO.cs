/*
 * Carries a parent's notification request for a branch and date with a list of wish entries, and
 * ResponseParentAppNotificationScreenBO returns lists of these.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ParentAppNotificationScreenBO
    {
        public string Action { get; set; }

        public int BranchId { get; set; }

        public string ParentId { get; set; }

        public string NotificationDate { get; set; }

        public List<WishScreenList> wishScreenList { get; set; }
    }

    public class ResponseParentAppNotificationScreenBO
    {
        public List<ParentAppNotificationScreenBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Each item holds the combined fields of the flat birthday and anniversary screen types, with
    /// one FrameImage in place of their separate frame properties, and WishType is the only field
    /// here that names the kind of wish.
    /// </summary>
    public class WishScreenList
    {
        public string WishType { get; set; }
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string StudentImage { get; set; }
        public string FatherName { get; set; }
        public string FatherImage { get; set; }
        public string MotherName { get; set; }
        public string MotherImage { get; set; }
        public string FrameImage { get; set; }
        public string MergedImage { get; set; }
    }
}
