/*
 * Holds one social media entry for a branch: a name, an icon reference and audit fields, keyed by
 * the int DetailId, with no logic.
 */
namespace BusinessLayer.EnquiryBot.BO
{
    public class SchoolSocialMediaDetailBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int DetailId { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public string MediaIcon { get; set; }
        public string Name { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
