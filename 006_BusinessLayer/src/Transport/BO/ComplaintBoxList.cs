/*
 * Describes one complaint: its id, the vehicle and staff member it concerns with their names, the
 * complaint text, date and sources, who complained and their contact number, and the decision.
 * Active and replied flags and the reply date are held as strings.
 */
namespace BusinessLayer.Transport.BO
{
    public class ComplaintBoxList
    {
        public int CompaintId { get; set; }
        public int TransportId { get; set; }
        public int StaffMasterId { get; set; }
        public string StaffName { get; set; }
        public string TransportName { get; set; }
        public string ComplaintDetails { get; set; }
        public string ComplaintDate { get; set; }
        public string ComplaintResources { get; set; }
        public string complainantName { get; set; }
        public string complainantContactNo { get; set; }
        public string ComplaintDecision { get; set; }
        public string IsActive { get; set; }
        public string IsReplied { get; set; }
        public string RepliedDate { get; set; }
    }
}
