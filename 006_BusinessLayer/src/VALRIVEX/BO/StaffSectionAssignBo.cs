/*
 * Pairs an int StaffId with ClassId and SectionId kept as strings, and StaffIdListTDS wraps a
 * single int.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class StaffSectionAssignList
    {
        public int StaffId { get; set; }

        public string ClassId { get; set; }

        public string SectionId { get; set; }




    }

    public class StaffIdListTDS
    {

        public int StaffId1 { get; set; }


    }
}
