/*
 * Holds a branch id, a dtasstring value and an int AssignTo filter.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class PersonWiseReportBO
    {
        public int BranchId { get; set; }
        public string dtasstring { get; set; }
        public int AssignTo { get; set; }
    }
}
