/*
 * Holds two flat records with no logic: AssignPeriodHostelStaff ties a hostel staff id to class,
 * subject, timetable and period ids, and HostelLoginType carries the ids and codes for a hostel
 * login.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class AssignPeriodHostelStaff
    {
        public int HostelStaffId { get; set; } 
        public int ClassSectionId { get; set; }
        public int ClassSubjectId { get; set; }
        public int TeacherTimeTableId { get; set; }
        public int PeriodId { get; set; } 
        public string PeriodName { get; set; }
    }

    public class HostelLoginType
    {
        public int BrId { get; set; }
        public int AppAccessType { get; set; }
        public string HostelStaffCode { get; set; }
        public string SchoolCode { get; set; }
    }
}
