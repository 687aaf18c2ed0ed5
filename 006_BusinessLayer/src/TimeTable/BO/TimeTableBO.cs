/*
 * Plain data holders for timetable work, with no logic of their own. TimeTableBO carries one
 * request's ids, date range and lecture fields, and holds lists of ClassNotAvailList and
 * WeekDaysList items among others, while ManageAllocationWork stands apart as a flat record.
 */
using System.Collections.Generic;

namespace BusinessLayer.TimeTable.BO
{
    public class TimeTableBO
    {
        public string Action { get; set; }
        public int AutoId { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StaffId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Date, FromDate and ToDate are plain strings, so nothing here checks their format or that
        /// FromDate comes before ToDate.
        /// </summary>
        public string Date { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// LecturesPerDay is text, unlike the integer lecture numbers next to it, so any count must
        /// be parsed by whoever reads it.
        /// </summary>
        public string LecturesPerDay { get; set; }
        public int FreeLectureNo { get; set; }
        public int lectureNo { get; set; }
        public string lectureName { get; set; }
        public string lectureTime { get; set; }
        public string lectureType { get; set; }
        /// <summary>
        /// jsonData is an unparsed string, and nothing in this class ties it to the typed lists
        /// below.
        /// </summary>
        public string jsonData { get; set; }
        /// <summary>
        /// None of the lists is created here, so each stays null until a caller assigns it.
        /// </summary>
        public List<LectureList> lectureList { get; set; }
        public List<ClassNotAvailList> ClassNotAvailList { get; set; }
        public List<TeacherLectureList> TeacherLectureList { get; set; }
        public List<WeekDaysList> WeekDaysList { get; set; }
    }

    public class ManageAllocationWork
    {
        public int AutoId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int Counting { get; set; }
        public string CreatedByName { get; set; }
        public string CreatedOn { get; set; }
        public string EffectiveDate { get; set; }
        public string EndDate { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// IsActive, IsMotherTeacher, IsSaturday and isClassTeacher are ints rather than bools, so
        /// they can hold any integer value.
        /// </summary>
        public int IsActive { get; set; }
        public int IsMotherTeacher { get; set; }
        public int IsSaturday { get; set; }
        public int Lecture { get; set; }
        public int LectureId { get; set; }
        public string LectureTime { get; set; }
        public string Lstatus { get; set; }
        /// <summary>
        /// StaffId, OriginalStaffId, ReplacementStaffId and TeacherId are separate fields, and the
        /// class keeps no link between them.
        /// </summary>
        public int OriginalStaffId { get; set; }
        public string OriginalStaffName { get; set; }
        public string Reason { get; set; }
        public int ReplacementStaffId { get; set; }
        public string ReplacementStaffName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StaffCategoryId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string StartDate { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string Tday { get; set; }
        public int TeacherId { get; set; }
        public string UpdatedByName { get; set; }
        public string UpdatedOn { get; set; }
        public int isClassTeacher { get; set; }
        public int lectNo { get; set; }
    }

    public class ClassNotAvailList
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// LectNo and LectureNo both exist, one as int and one as text, and nothing keeps them in
        /// step.
        /// </summary>
        public int LectNo { get; set; }
        public string LectureNo { get; set; }
    }

    public class WeekDaysList
    {
        public string DayName { get; set; }
    }
}
