/*
 * Holds one advertisement master record: image, web URL, app access, an integer active flag and
 * audit fields. IdList is a single string beside the integer AdvId, and UpdatedBy is a string
 * while CreatedBy is an integer.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
   public class AdvertisementMasterBO
    {
        public string Action { get; set; }
        public int AdvId { get; set; }      
        public string AppAccessId { get; set; }
        public string AdvImage { get; set; }
        public string AdvWebUrl { get; set; }       
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public string UploadDate { get; set; }

        public string IdList { get; set; }
        public string UpdatedOn { get; set; }
        public string UpdatedBy { get; set; }
    }
}
