/*
 * Holds one sub-category under a category. It carries CategoryId and CategoryName as separate
 * fields, so the name is not looked up from the id. IsActive is an int, while users and dates are
 * strings.
 */
namespace BusinessLayer.EnquiryBot.BO
{
    public class SchoolSubCategoryBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryImage { get; set; }
        public string SubCategoryName { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
