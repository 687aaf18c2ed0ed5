/*
 * Plain data classes for the timetable module's requests and responses, with no logic of their
 * own. TeacherNotForSubSeeBO carries the request fields that the TeacherNotForSubSee API reads,
 * and the same type also serves as the wrapper for its result rows. The Response* classes share
 * one envelope shape: a list payload, a string code, a message and a record count. The lecture and
 * allocation classes hold ids as ints and dates and times as strings, with no parsing or checks
 * here.
 */
using BusinessLayer.TimeTable.BO;
using System.Collections.Generic;

namespace BusinessLayer.TimeTable.BO
{
    /// <summary>
    /// The API reads Action, BranchId, TeacherId, CategoryId and CreatedBy from this type. It
    /// neither reads nor sets the other scalar members.
    /// </summary>
    public class TeacherNotForSubSeeBO
    {
        public int AutoId { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public int BranchName { get; set; }
        public int TeacherId { get; set; }
        public int IsActive { get; set; }
        public int CategoryId { get; set; }
        public string CreatedOn { get; set; }
        public string Action { get; set; }
        public string StaffName { get; set; }
        public string DesignationName { get; set; }
        /// <summary>
        /// Null on request objects. On the response wrapper it holds every row the procedure
        /// returned.
        /// </summary>
        public List<TeacherNotForSubSeeList> TeacherNotForSubSeeList { get; set; }
    }

    public class ResponseTeacherNotForSubSeeBO
    {
        public List<TeacherNotForSubSeeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One result row: StaffId comes from the staffmasterid column, and the other members come from
    /// columns of the same name.
    /// </summary>
    public class TeacherNotForSubSeeList
    {
        public string StaffName { get; set; }
        public string DesignationName { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
    }

    /// <summary>
    /// Same four-member envelope as ResponseTeacherNotForSubSeeBO, with TimeTableBO as payload.
    /// </summary>
    public class ResponseTimeTableBO
    {
        public List<TimeTableBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class TeacherLectureList
    {
        public int LectNo { get; set; }
        public int RowId { get; set; }
    }
    public class LectureList
    {
        public int lectureNo { get; set; }
        public string lectureTime { get; set; }
        public int BranchId { get; set; }
        public int Id { get; set; }
        public string BranchName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string lectureName { get; set; }
        public string lectureType { get; set; }
        public int LecturesPerDay { get; set; }
        public int FreeLectureNo { get; set; }
        public string CreatedByName { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedByName { get; set; }
        public string UpdatedOn { get; set; }
    }

    /// <summary>
    /// Combines nested lists and many flat scalar fields in one object. Unset int members default
    /// to 0, and unset strings and lists default to null.
    /// </summary>
    public class ManageAllocationBO
    {
        public List<ManageAllocationWork> ManageAllocationWorkList { get; set; }
        public List<LectNotAvailList> LectNotAvailList { get; set; }
        public List<classList> classList { get; set; }
        public List<LecturesList> LecturesList { get; set; }
        /// <summary>
        /// Raw text; nothing in this class parses or validates the jsondata strings.
        /// </summary>
        public string jsondata { get; set; }
        public string jsondata2 { get; set; }
        public string jsondata3 { get; set; }
        public string jsondata4 { get; set; }
        public string Day { get; set; }
        public int AutoId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int DailyCompulsory { get; set; }
        public string Date { get; set; }
        public string Fromdate { get; set; }
        public string Todate { get; set; }
        public int StaffId { get; set; }
        public int SectionId { get; set; }
        public int SubjectId { get; set; }
        public int TeacherId { get; set; }
        public int Counting { get; set; }
        public string Action { get; set; }
        public int IsSaturday { get; set; }
        public int isClassTeacher { get; set; }
        public int CreatedBy { get; set; }
        public int Lecture { get; set; }
        public string Lstatus { get; set; }
        public string Tday { get; set; }
        public string LectureTime { get; set; }
        public int LectureId { get; set; }
        public int lectNo { get; set; }
        public int StaffCategoryId { get; set; }
        public string ClassWiseTimetable { get; set; }
        public string TeacherwiseTimeTable { get; set; }
        public int Id { get; set; }
        public int IsActive { get; set; }
        public int IsMotherTeacher { get; set; }
        public string EffectiveDate { get; set; }
        public string Reason { get; set; }
        public int OriginalStaffId { get; set; }
        public int ReplacementStaffId { get; set; }
        public int SubstituteStaffId { get; set; }
        public int AbStaffId { get; set; }
        public int AssignStaffSubseeId { get; set; }
        public int ClearExisting { get; set; }

    }

    public class LecturesList
    {
        public int SubjectId { get; set; }
        public int StaffId { get; set; }
        public int Lecture { get; set; }
        public int SectionId { get; set; }
        public int ClassId { get; set; }
        public string WeekDay { get; set; }
    }

    public class classList
    {
        public int ClassId { get; set; }
    }

    /// <summary>
    /// Envelope for ManageAllocationBO payloads, with the same shape as the other response classes.
    /// </summary>
    public class ResponseManageAllocation
    {
        public List<ManageAllocationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Carries the lecture number twice, as LectNo (int) and LectureNo (string). They are
    /// independent properties, and nothing here keeps them in step.
    /// </summary>
    public class LectNotAvailList
    {
        public int RowId { get; set; }
        public int LectNo { get; set; }
        public int BranchId { get; set; }
        public string StaffName { get; set; }
        public int StaffId { get; set; }
        public int StaffCategoryId { get; set; }
        public string Date { get; set; }
        public string LectureNo { get; set; }

        public string DesignationName { get; set; }
    }
}
