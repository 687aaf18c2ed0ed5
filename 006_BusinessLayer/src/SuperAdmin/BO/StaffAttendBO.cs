/*
 * Carries report filter values: a branch, a from and to month id range, a route, class, section
 * and student, a building and block with their names, a month name and a date-like string field.
 */
namespace BusinessLayer.SuperAdmin.BO
{
    public class StaffAttendBO
    {
        public int BranchId { get; set; }
        public int FromMonthId { get; set; }
        public int ToMonthId { get; set; }
        public int RouteId { get; set; }
        public string dtasstring { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string Month { get; set; }
        public int StudentId { get; set; }
        public int BuildingId { get; set; }
        public int BlockId { get; set; }
        public string BuildingName { get; set; }
        public string BlockName { get; set; }
    }
}
