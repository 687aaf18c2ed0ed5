/*
 * Carries filter values for an incharge-wise report. StaffId and CreatedBy are strings, while the
 * other ids are ints.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class InchargeWiseReportBO
    {
        public int BranchId{ get; set; }
        public string dtasstring { get; set; }
        public int InchargeId { get; set; }
        public int StaffInchargeId { get; set; }
        public string StaffId { get; set; }
        public string CreatedBy { get; set; }
    }
}
