/*
 * Anniversary entry for one staff member: id, name, image path, gender, designation, frame image
 * and the anniversary as a string. StaffBirthdayBO holds a list of these.
 */
namespace BusinessLayer.SuperAdmin.BO
{
    public class StaffAnniversary
    {
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string ImagePath { get; set; }
        public string Anniversary { get; set; }
        public string Gender { get; set; }
        public string Designation { get; set; }
        public string FrameImage { get; set; }
    }
}
