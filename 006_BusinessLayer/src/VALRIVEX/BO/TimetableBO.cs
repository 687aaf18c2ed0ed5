/*
 * Shapes for staff timetables. TimetableBO carries a branch, staff category and staff filter
 * together with the staff list and each staff member's period-by-day assignments. TimetableSaveBO
 * carries a set of period and day slots for a timetable, UnAssignTimeTableBO carries only a
 * TeacherTimeTableId and a StaffId, and TimeTableDayWiseBO carries a day code with a string
 * payload. Each request shape has a matching response wrapper with a code, message and count, and
 * none of these types holds any logic.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.VALRIVEX.BO
{
    public class TimetableBO
    {
        public int BranchId { get; set; }
        public int IsActive { get; set; }
        public int StaffCategoryId { get; set; }
        public int StaffId { get; set; }
        /// <summary>
        /// Both lists are null until assigned, and nothing here links a slot in the second list to
        /// a staff entry in the first.
        /// </summary>
        public List<TimetableBOList> objectTimetableBO { get; set; }
        public List<StaffPeriodDayList> objectStaffPeriodDayList { get; set; }
    }

    public class ResponseTimetableBO
    {
        public List<TimetableBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class TimetableBOList
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string StaffType { get; set; }
        public string DesignationName { get; set; }
        public int StaffCategoryId { get; set; }
        public string StaffCategory { get; set; }
       

    }

    /// <summary>
    /// One slot row. Each id sits beside its display name for class, section, subject and period,
    /// and DayCode sits beside its DayName text. Nothing here keeps each id and name in step.
    /// </summary>
    public class StaffPeriodDayList
    {
        public int TeacherTimeTableId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public int PeriodId { get; set; }
        public string PeriodName { get; set; }
        public int DayCode { get; set; }
        public string DayName { get; set; }
       
    }

    public class UnAssignTimeTableBO
    {
        public int TeacherTimeTableId { get; set; }
        public int StaffId { get; set; }
    }

    public class TimeTableDayWiseBO
    {

        public string Action { get; set; }
        public int BranchId { get; set; }
        public int DayCode { get; set; }
        /// <summary>
        /// dtasstring is a single string payload whose layout is set by the code that builds and
        /// reads it.
        /// </summary>
        public string dtasstring { get; set; }
    }
    public class ResponseTimeTableDayWiseBO
    {
        public List<TimeTableDayWiseBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class TimetableSaveBO
    {
        public int TeacherTimeTableId { get; set; }
        public int InsertedUserID { get; set; }

        /// <summary>
        /// Each slot names its own StaffId, so this type does not tie the list to one staff member.
        /// The list is null until assigned.
        /// </summary>
        public List<TeacherPeriodDayIdList>  PeriodDayIdList { get; set; }


    }
    public class ResponseTimetableSaveBO
    {
        public List<TimetableSaveBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One slot keyed by staff, class-section, class-subject, period and DayCode. The type does not
    /// prevent duplicate slots within a list.
    /// </summary>
    public class TeacherPeriodDayIdList
    {
        public int StaffId { get; set; }
        public int ClassSectionId { get; set; }
        public int ClassSubjectId { get; set; }
        public int PeriodId { get; set; }
        public int DayCode { get; set; }

    }
}
