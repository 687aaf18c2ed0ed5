/*
 * Holds fee group, branch and class ids, a FromMonth to ToMonth span given as ints, and a
 * dtasstring value.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class PayablePaidBalanceBO
    {
        public int FeeGroupId { get; set; }
        public int BranchId { get; set; }
        public string dtasstring { get; set; }
        public int FromMonth { get; set; }
        public int ToMonth { get; set; }
        public int ClassId { get; set; }
    }
}
