/*
 * Sub-category record. CategoryId is a string while SubCategoryId, FestivalId, BranchId,
 * AppAccessId and Id are integers. Dates, IP address, language, upload type and file type are
 * strings. Files can travel in filePathList and an ImageList collection.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SubCategoryMasterBO
    {
        public string Action { get; set; }
        public int FestivalId { get; set; }
        public int SubCategoryId { get; set; }
        public String CategoryId { get; set; }
        public String SubCategoryName { get; set; }
        public int BranchId { get; set; }
        public int AppAccessId { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public String CreatedOn { get; set; }
        public int UpdatedBy { get; set; }
        public String UpdatedOn { get; set; }
        public String IpAddress { get; set; }
        public string ImgLanguage { get; set; }
        public String UploadType { get; set; }
        public int Id { get; set; }
        public String FestivalImage { get; set; }
        public String FileType { get; set; }
        public String CategoryName { get; set; }
        public String CategoryLogo { get; set; }
        public List<FilePathList> filePathList { get; set; }
        public List<ImageList> ImageList { get; set; }
    }
    /// <summary>
    /// ImageList declares no members, so items in that list carry no data.
    /// </summary>
    public class ImageList
    {
    }
}
