/*
 * Thought category record: id, name and logo, AppAccessId as a string, SubCategoryCount, IsActive
 * and CreatedBy as integers, and CreatedOn, IpAddress and UploadDate as strings.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ThoughtCategoryBO
    {
        public string Action { get; set; }
        public int CategoryId { get; set; }
        public String CategoryName { get; set; }
        public String CategoryLogo { get; set; }
        public String AppAccessId { get; set; }
        public int SubCategoryCount { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public String CreatedOn { get; set; }
        public String IpAddress { get; set; }
        public String UploadDate { get; set; }
    }
}
