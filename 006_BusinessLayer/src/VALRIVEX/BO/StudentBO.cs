/*
 * Plain data holders: ClassList pairs a class id with its name, and StaffLab holds a lab's ids and
 * name, start and end dates kept as strings, and a role.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class ClassList
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
    }


    public class StaffLab
    {
        public int BranchLabSessionId { get; set; }
        public int LabId { get; set; }
        public string LabName { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Role { get; set; }
    }
}
