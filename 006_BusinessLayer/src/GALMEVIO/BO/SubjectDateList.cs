/*
 * Pairs a subject with its date and day name, all held as text.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class SubjectDateList
    {
        public string Subject { get; set; }
        public string date { get; set; }
        public string DayName { get; set; }
    }
}
