/*
 * Describes one fee's priority entry, giving a PriorityNumber for a fee within a branch.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class PriorityNumberList
    {
        public int BranchId { get; set; }
        public int FeeId { get; set; }
        public string FeeName { get; set; }
        public int PriorityId { get; set; }
        public int PriorityNumber { get; set; }
        public string Optional { get; set; }
        public int CreatedBy{ get; set; }
        /// <summary>
        /// IsActive is an int here, while CreatedOn and Optional are strings.
        /// </summary>
        public int IsActive { get; set; }
        public string CreatedOn { get; set; }
    }
}
