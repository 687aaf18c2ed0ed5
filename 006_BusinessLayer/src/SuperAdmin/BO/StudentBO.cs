/*
 * Two plain id-and-name pairs, one for branches and one for sections, with no behaviour.
 */
namespace BusinessLayer.SuperAdmin.BO
{
    public class StaffBranchList
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
    }

    public class SectionList
    {
        public int SectionId { get; set; }
        public string SectionName { get; set; }
    }
}
