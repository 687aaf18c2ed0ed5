/*
 * Holds one facility image entry, linked to a category and a sub-category by id, with their names
 * stored alongside as separate text. Image and FileType are plain strings, so nothing checks that
 * they agree, and Tittle is used as it stands.
 */
namespace BusinessLayer.EnquiryBot.BO
{
    public class SchoolFacilityImageBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string Description { get; set; }
        public string FileType { get; set; }
        public int Id { get; set; }
        public string Image { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public string Tittle { get; set; }
    }
}
