/*
 * Holds one school category with its image reference and SubCategoryCount. The count is a stored
 * int, not computed from any list of sub-categories. IsActive is an int, while the audit users are
 * strings.
 */
namespace BusinessLayer.EnquiryBot.BO
{
    public class SchoolCategoryBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int CategoryId { get; set; }
        public string CategoryImage { get; set; }
        public string CategoryName { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public int SubCategoryCount { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
