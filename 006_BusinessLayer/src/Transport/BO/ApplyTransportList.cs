/*
 * Holds one transport application row: ids for branch, application, student and transport, with
 * status and date as text and display names for student, class, section and vehicle.
 */
namespace BusinessLayer.Transport.BO
{
    public class ApplyTransportList
    {
        public int BranchId { get; set; }
        public int ApplyId { get; set; }
        public int StudentId { get; set; }
        public int TransportId { get; set; }
        public string Status { get; set; }
        public string ApplyDate { get; set; }
        public string StudentName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string AdmissionNumber { get; set; }
        public string TransportName { get; set; }
    }
}
