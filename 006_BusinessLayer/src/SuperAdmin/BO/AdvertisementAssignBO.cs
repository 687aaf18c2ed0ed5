/*
 * Describes assigning an advertisement to schools and branches, with the advertisement's image,
 * web URL and company name alongside. A single SchoolId and a plural SchoolIds string sit side by
 * side, and schoolMasterList can carry school rows. IsActive is a string here but an integer in
 * the advertisement master.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class AdvertisementAssignBO
    {
        public string Action { get; set; }
        public int AdvAssignId { get; set; }
        public string SchoolId { get; set; }
        public string SchoolIds { get; set; }
        public string AdvId { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string AppAccessId { get; set; }
        public string AdvImage { get; set; }
        public string AdvWebUrl { get; set; }
        public string CompanyName { get; set; }
        public string IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public string UploadDate { get; set; }

        public List<SchoolMasterList> schoolMasterList { get; set; }

    }
}
