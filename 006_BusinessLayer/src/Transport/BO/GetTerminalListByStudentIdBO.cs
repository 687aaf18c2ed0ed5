/*
 * Lookup input holding a student id and a shift name.
 */
namespace BusinessLayer.Transport.BO
{
    public class GetTerminalListByStudentIdBO
    {
        public int StudentId { get; set; }
        public string ShiftName { get; set; }

    }
}
