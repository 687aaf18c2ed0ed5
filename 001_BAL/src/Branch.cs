/*
 * Pairs a branch number with its name, as carried in AppAccessSession.BranchIdList.
 */
namespace BAL
{
    public class Branch
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
    }
}
