/*
 * Describes one staff entry with its school id, designation, message and name, and two photo
 * values held as strings.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class StaffDetailsList
    {
        public int Id { get; set; }
        public int SchoolId { get; set; }
        public string Designation { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public string DesignationPhoto { get; set; }
        public string MessagePhoto { get; set; }
    }
}
