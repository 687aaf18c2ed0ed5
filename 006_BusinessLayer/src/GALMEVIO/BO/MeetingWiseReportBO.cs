/*
 * Holds a branch id, a dtasstring value and an int AssignToId filter.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class MeetingWiseReportBO
    {
        public int BranchId { get; set; }
        public string dtasstring { get; set; }
        public int AssignToId { get; set; }
    }
}
