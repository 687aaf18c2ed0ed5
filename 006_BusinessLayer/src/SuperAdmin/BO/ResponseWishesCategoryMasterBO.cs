/*
 * Response envelope for wishes categories, together with the category record it carries.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseWishesCategoryMasterBO
    {
        public List<WishesCategoryMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Category row in which CategoryId, SchoolId, BranchId, GroupId, IsActive and CreatedBy are
    /// integers. GroupName, FrameImage, TotalMember and CreatedOn are held as strings, so
    /// TotalMember is not a number type.
    /// </summary>
    public class WishesCategoryMasterBO
    {
        public string Action { get; set; }
        public int CategoryId { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int GroupId { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string CategoryName { get; set; }
        public string GroupName { get; set; }
        public string FrameImage { get; set; }
        public string TotalMember { get; set; }
        public string CreatedOn { get; set; }
    }
}
