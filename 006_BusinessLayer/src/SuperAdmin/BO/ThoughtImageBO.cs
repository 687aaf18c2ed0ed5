/*
 * Thought image record used with an Action. It holds the image and its FileType, upload and user
 * dates as strings, ProfileId, BranchId and ByDefault as integers, and a name, designation,
 * institution and photo path. filePathList is a single string here, while SubCategoryMasterBO uses
 * a list under the same name. CreatedBy is an integer but UpdatedBy a string.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ThoughtImageBO
    {
        public string Action { get; set; }
        public int ThoughtId { get; set; }
        public string FileType { get; set; }
        public string ThoughtImage { get; set; }
        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string filePathList { get; set; }
        public string UploadDate { get; set; }
        public string IpAddress { get; set; }
        public string ThoughtDateUser { get; set; }
        public int ProfileId { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
        public string ImgLanguage { get; set; }
        public int BranchId { get; set; }
        public int ByDefault { get; set; }
        public String AppAccessId { get; set; }
        public string Name { get; set; }
        public string Designation { get; set; }
        public string Institution { get; set; }
        public string PhotoPath { get; set; }
    }
}
