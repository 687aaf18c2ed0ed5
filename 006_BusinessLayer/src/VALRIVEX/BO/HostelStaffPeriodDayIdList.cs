/*
 * Holds one timetable id paired with a day, given both as a numeric code and as a name.
 */
using BusinessLayer;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.VALRIVEX.BO
{
    public class HostelStaffPeriodDayIdList
    {
        public int TeacherTimeTableId { get; set; }
        public int DayCode { get; set; }
        public string DayName { get; set; }
    }
}
