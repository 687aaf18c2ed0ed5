/*
 * Holds a title and message addressed to a single staff id.
 */
namespace BusinessLayer.School.BO
{
    public class StaffNotificationDetails
    {
        public int StaffId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
