/*
 * Holds one agenda-to-staff assignment as plain settable properties. AssignBy is an int, while
 * AssignTo and the other fields are strings.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class AssignedAgendaToStaff
    {
        public string Agenda { get; set; }
        public int AssignBy { get; set; }
        public string AssignTo { get; set; }
        public string AgendaTimeFrame { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo { get; set; }
    }
}
