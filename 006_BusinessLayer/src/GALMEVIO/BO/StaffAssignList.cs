/*
 * Describes one agenda assignment row. AssignBy is a string here, although AssignedAgendaToStaff
 * holds it as an int, and the AssignByStaff and AssignToStaff fields sit beside the raw AssignBy
 * and AssignTo values.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class StaffAssignList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int AgendaId { get; set; }
        public string Agenda { get; set; }
        public string AssignBy { get; set; }
        public int InchargeId { get; set; }
        public string AssignByStaff { get; set; }
        public string AssignToStaff { get; set; }
        public string AssignTo { get; set; }
        public string AgendaTimeFrame { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo { get; set; }
    }
}
