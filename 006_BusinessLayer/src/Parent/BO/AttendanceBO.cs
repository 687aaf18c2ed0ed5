/*
 * Declares the attendance data shapes as plain auto-property classes, with no logic, validation or
 * computed values. AttendanceBO carries the selection values (dates, class, section, staff,
 * student, branch, Action, Type, Category) together with several result lists. Each list holds one
 * of the row types declared below. ResponseAttendanceBO wraps a list of AttendanceBO with a code,
 * a message and a count. Every value is whatever a caller assigns, and lists stay null until one
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.Parent.BO
{
    /// <summary>
    /// Dates and ClassId/SectionId are strings here but ints in the row types, so moving values
    /// between them needs explicit parsing or formatting. For example, a ClassId of "5" must become
    /// 5. All five list properties default to null, so readers must check for null before
    /// enumerating.
    /// </summary>
    public class AttendanceBO
    {
        public string Type { get; set; }
        public string DashboardAccess { get; set; }
        public string AttendanceDate { get; set; }
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public string Action { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StudentId { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// attendancelist and attendanceRecordList share an element type but are independent lists;
        /// filling one leaves the other null.
        /// </summary>
        public List<AttendanceList> attendancelist { get; set; }
        public List<AttendanceList> attendanceRecordList { get; set; }
        public List<Ranklist> Ranklist { get; set; }
        public List<AttendanceData> attendanceData { get; set; }
        public List<AttendanceReportlist> AttendanceReportList { get; set; }
    }
    /// <summary>
    /// RecordCount is a separate int, not derived from responseObject.Count, so the two agree only
    /// if whoever fills the response sets both.
    /// </summary>
    public class ResponseAttendanceBO
    {
        public List<AttendanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// The tallies (Present, Absent, Leave, Pending, NotMark and the rest) are ints that default to
    /// 0 when unset, while TotalStudent is a string. The tallies are not summed or checked against
    /// it anywhere here.
    /// </summary>
    public class AttendanceList
    {
        public string TotalStudent { get; set; }
        public string Attendance { get; set; }
        public string StaffName { get; set; }
        public int StaffId { get; set; }
        public string Fathername { get; set; }
        public string Mothername { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string LectureAttended { get; set; }
        public int StudentId { get; set; }
        public int Present { get; set; }
        public int Absent { get; set; }
        public int Leave { get; set; }
        public int Pending { get; set; }
        public int PreperatoryLeave { get; set; }
        public int GameLeave { get; set; }
        public int RollNo { get; set; }
        public int NotMark { get; set; }
        public string UploadDate { get; set; }
        public string AttendanceStatus { get; set; }
        public string PeriodName { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// Per-period detail for the row, null unless assigned; its PeriodName and AttendanceStatus
        /// are separate from the row's own fields of the same names.
        /// </summary>
        public List<PeriodList> periodList { get; set; }
    }

    public class PeriodList
    {
        public string SubjectName { get; set; }
        public string BatchName { get; set; }
        public string PeriodName { get; set; }
        public string AttendanceStatus { get; set; }
        public string Attendance { get; set; }
        public string UploadDate { get; set; }
    }
    /// <summary>
    /// The three rank fields are independent ints that nothing here computes or orders.
    /// AttendancePercentage is an int, so a value like 87.5 must be rounded or truncated before
    /// assignment.
    /// </summary>
    public class Ranklist
    {
        public int AttendancePercentage { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int StudentRankClassWise { get; set; }
        public int StudentRankSchoolWise { get; set; }
        public int StudentRankSectionWise { get; set; }
    }
    /// <summary>
    /// Each count has a string partner (TotalPresent with TotalPresentP, and so on). Setting one
    /// never updates the other, so both must be filled explicitly.
    /// </summary>
    public class AttendanceData
    {
        public int AttendancePercentage { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int Pending { get; set; }
        public string PendingP { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int TotalAbsent { get; set; }
        public string TotalAbsentP { get; set; }
        public int TotalLeave { get; set; }
        public string TotalLeaveP { get; set; }
        public int TotalPresent { get; set; }
        public string TotalPresentP { get; set; }
        public int TotalWorkingDays { get; set; }
    }
    /// <summary>
    /// Mirrors the count fields of AttendanceList but types TotalStudent as a string and the leave
    /// and mark tallies as ints, so copying between them needs no conversion for the ints.
    /// </summary>
    public class AttendanceReportlist
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int GameLeave { get; set; }
        public int NotMark { get; set; }
        public int Pending { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int TotalAbsent { get; set; }
        public int TotalLeave { get; set; }
        public int TotalPresent { get; set; }
        public string TotalStudent { get; set; }
        public string UploadDate { get; set; }
    }
}
