/*
 * Holds a staff identity row: StaffId as an int, and the codes, access type and joining date as
 * strings.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class StaffCreateLoginList
    {

        public int StaffId { get; set; }

        public string StaffName { get; set; }
        public string StaffCode { get; set; }

        public string SchoolCode { get; set; }

        public string AppAccessType { get; set; }

        public string JoiningDate { get; set; }

  

    }
}
