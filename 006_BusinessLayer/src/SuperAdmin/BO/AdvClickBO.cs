/*
 * Holds one advertisement click, linking an advertisement, app access and branch to a click time,
 * image and IP address; apart from ClickId, the ids and all timestamps are strings.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
   public class AdvClickBO
    {
        public string Action { get; set; }
        public int ClickId { get; set; }
        public string AdvId { get; set; }
        public string AppAccessId { get; set; }
        public string BranchId { get; set; }
        public string ClickTime { get; set; }
        public string AdvImage { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public string UploadDate { get; set; }

    }
}
