/*
 * Defines plain data carriers with no logic. AttendanceBo is a wide bag that mixes scalar filter
 * fields, such as branch, class, section, group and date values, with lists of the row classes
 * declared below it, and ResponseAttendance wraps a list of AttendanceBo together with a code, a
 * message and a count. Every member is an auto-property. A new instance therefore starts with null
 * lists, null strings, int 0 and bool false until a caller sets them. Ids and dates are stored as
 * ints or strings and are never parsed or validated here.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Some settings appear here and again on GroupMasterRecord with a different type:
    /// AllowAlternateAttendance, AllowMultipleAttendance, CountAttendanceOncePerSession and
    /// IsActive are int here but bool there. C# has no implicit int-to-bool conversion, so copying
    /// between the two classes needs an explicit mapping.
    /// </summary>
    public class AttendanceBo
    {
        /// <summary>
        /// Each list property stays null until it is assigned, so code that iterates one must check
        /// for null first.
        /// </summary>
        public List<StudentAttendanceReport> StudentAttendanceReport { get; set; }
        public List<GroupMasterRecord> GroupMasterRecord { get; set; }
        public List<GroupStudentAttendanceRecord> GroupStudentAttendanceRecord { get; set; }
        /// <summary>
        /// All dates in this class (AttendanceDate, date, FromDate, ToDate, TodayDate) are plain
        /// strings, so nothing here enforces a format. Comparing them as strings only matches date
        /// order when every producer writes the same sortable layout.
        /// </summary>
        public string AttendanceDate { get; set; }
        public int MappingId { get; set; }
        public List<StudentGroupMapping> StudentGroupMapping { get; set; }
        public List<StudentAttendanceType> StudentAttendanceType { get; set; }
        public string dtasstring { get; set; }
        public int DayId { get; set; }
        public int IsActive { get; set; }
        public int GroupId { get; set; }
        public int AllowAlternateAttendance { get; set; }
        public int AllowMultipleAttendance { get; set; }
        public int CountAttendanceOncePerSession { get; set; }
        public int AttendanceLockDays { get; set; }
        /// <summary>
        /// DayIds holds several day ids packed into one string, next to the single int DayId. This
        /// class does no splitting, so the separator and order are whatever producer and consumer
        /// agree on.
        /// </summary>
        public string DayIds { get; set; }
        public string Remarks { get; set; }
        public string Description { get; set; }
        public string GroupName { get; set; }
        public string ActionResult { get; set; }
        public string PageName1 { get; set; }
        public string PageURL { get; set; }
        public string Responses { get; set; }
        /// <summary>
        /// date is a separate member from AttendanceDate and TodayDate, so a value written to one
        /// is not seen through the others.
        /// </summary>
        public string date { get; set; }
        public int StudentId { get; set; }
        public int SchoolId { get; set; }
        /// <summary>
        /// StudentIds, ClassIds and SectionIds follow the same pattern: one string carrying many
        /// ids beside the single int field with the matching name.
        /// </summary>
        public string StudentIds { get; set; }
        public int BranchId { get; set; }
        public int HalfDay { get; set; }
        public int ShiftId { get; set; }
        public int RouteId { get; set; }
        public int StaffId { get; set; }
        public int RoundId { get; set; }
        public string SchoolCode { get; set; }
        public int ClassId { get; set; }
        public string ClassIds { get; set; }
        /// <summary>
        /// sectionId and SectionId are two distinct properties because C# names are case-sensitive.
        /// Setting one leaves the other at 0, and a serializer writes both.
        /// </summary>
        public int sectionId { get; set; }
        public int SectionId { get; set; }
        public string SectionIds { get; set; }

        public string Action { get; set; }
        public string PageName { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// CreatedBy is a string here, while BirthDaySMSBO, CircularBO, GalleryBO and the homework
        /// classes declare it as int, so a conversion is needed when values pass between them.
        /// </summary>
        public string CreatedBy { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string TodayDate { get; set; }
        /// <summary>
        /// Holds the detailed per-student rows (StudentAttendanceRecord).
        /// studentAttendanceRecordBus below holds only the four-field summary type.
        /// </summary>
        public List<StudentAttendanceRecord> StudentAttendanceList { get; set; }
        public List<StudentAttendanceRecordBus> studentAttendanceRecordBus { get; set; }
        public List<SectionMaster> SectionList { get; set; }
        public int PeriodId { get; set; }
        public int BatchId { get; set; }
        public int SubjectId { get; set; }

        public string MessageTemplates { get; set; }
        public string NotificationforStatus { get; set; }

        /// <summary>
        /// absentStudentList stores ids and roll numbers as strings, so joining it to
        /// StudentAttendanceList means converting them to match the int fields there.
        /// </summary>
        public List<AbsentStudentList> absentStudentList { get; set; }
        public List<StaffNotificationRecord> StaffNotificationRecord { get; set; }

    }
    /// <summary>
    /// RecordCount is an independent Int32 that is not derived from responseObject.Count. The code
    /// that fills the response must set it, otherwise it stays 0 even when the list has rows.
    /// </summary>
    public class ResponseAttendance
    {
        public List<AttendanceBo> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
    /// <summary>
    /// A per-student tally with three int counters. The property is spelled Persent, and that
    /// spelling is the key a serializer emits and expects.
    /// </summary>
    public class StudentAttendanceRecordBus
    {
        public int StudentId { get; set; }
        public int Absent { get; set; }
        public int Leave { get; set; }
        public int Persent { get; set; }
    }

    /// <summary>
    /// IsPrimaryGroup is an int flag here but a bool on GroupStudentAttendanceRecord.
    /// </summary>
    public class StudentGroupMapping
    {
        public int StudentId { get; set; }
        public int IsPrimaryGroup { get; set; }
    }

    /// <summary>
    /// AttendanceStatus is free text keyed by StudentId and AdmissionNumber. No set of allowed
    /// values is enforced here.
    /// </summary>
    public class StudentAttendanceType
    {
        public int StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public string AttendanceStatus { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// Combines one group's settings with a single day (DayId, DayCode, DayName), so each instance
    /// carries exactly one day for its group.
    /// </summary>
    public class GroupMasterRecord
    {
        public int MappingId { get; set; }
        public int GroupId { get; set; }
        public int BranchId { get; set; }
        public string GroupName { get; set; }
        public string Description { get; set; }
        public bool AllowAlternateAttendance { get; set; }
        public bool AllowMultipleAttendance { get; set; }
        public bool CountAttendanceOncePerSession { get; set; }
        /// <summary>
        /// AttendanceLockDays is an unbounded int. A negative value is not rejected here.
        /// </summary>
        public int AttendanceLockDays { get; set; }
        public bool IsActive { get; set; }
        public int DayId { get; set; }
        public string DayCode { get; set; }
        public string DayName { get; set; }
    }

    /// <summary>
    /// A flattened report row in which everything except StudentID is a string. The property is
    /// named StudentID with a capital D, unlike StudentId elsewhere, so name-based mapping between
    /// these types must account for it. It separates the group a student is assigned to from the
    /// group attendance was marked in.
    /// </summary>
    public class StudentAttendanceReport
    {
        public string AdmissionNumber { get; set; }
        public int StudentID { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string AssignedGroupName { get; set; }
        public string AttendanceMarkedGroupName { get; set; }
        public string AttendanceDate { get; set; }
        public string AttendanceStatus { get; set; }
        public string AttendanceType { get; set; }
        public string Remarks { get; set; }
    }
    /// <summary>
    /// Describes one student-to-group membership. MappingId and GroupId let it be matched to
    /// GroupMasterRecord, and CreatedOn is kept as a string.
    /// </summary>
    public class GroupStudentAttendanceRecord
    {
        public int MappingId { get; set; }
        public int StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public bool IsPrimaryGroup { get; set; }
        public bool IsActive { get; set; }
        public string CreatedOn { get; set; }

    }

    /// <summary>
    /// A wide per-student row used for several views, so most fields stay at their defaults in any
    /// one use. Some pairs are separate properties that never sync: Persent and Present,
    /// PreperatoryLeave and PreparatoryLeave, PeriodMasterId and PeriodId. Writing one member of a
    /// pair leaves the other untouched.
    /// </summary>
    public class StudentAttendanceRecord
    {
        public string RouteName { get; set; }
        public string Time { get; set; }
        public string PeriodMasterName { get; set; }
        public int PeriodMasterId { get; set; }
        public string Action { get; set; }
        public int RoundId { get; set; }
        public int TerminalId { get; set; }
        public string TerminalName { get; set; }
        public string CreatedOn { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public int RollNo { get; set; }
        /// <summary>
        /// EnrollmentNo and AdmissionNumber are independent strings; nothing here links them or
        /// requires either one.
        /// </summary>
        public string EnrollmentNo { get; set; }
        /// <summary>
        /// MobileNo, MobileNo1 and MobileNo2 are three independent strings, with no rule about
        /// which one is filled.
        /// </summary>
        public string MobileNo1 { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo2 { get; set; }
        public string MobileNo { get; set; }
        public string ImagePath { get; set; }
        public string usedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string UploadDate { get; set; }
        public int HalfDay { get; set; }
        /// <summary>
        /// Per-status counts such as Persent, Absent, Leave and Holiday are plain ints that this
        /// class does not total or cross-check.
        /// </summary>
        public int Persent { get; set; }
        public int PreperatoryLeave { get; set; }
        public int LateCommer { get; set; }
        public int Absent { get; set; }
        public int Present { get; set; }
        public int Holiday { get; set; }
        public int Leave { get; set; }
        public int PreparatoryLeave { get; set; }
        public string AbsentRemarks { get; set; }
        public string LeaveResion { get; set; }
        public string status { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
        public int GameLeave { get; set; }
        public int SummerVacation { get; set; }
        public int Pending { get; set; }
        public int SubjectId { get; set; }
        public int PeriodId { get; set; }
        public int BatchId { get; set; }
        public string SubjectName { get; set; }
        public string PeriodName { get; set; }
        public string BatchName { get; set; }
        public string SentBy { get; set; }
        /// <summary>
        /// Amount is an int, so it cannot hold fractional values.
        /// </summary>
        public int Amount { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
    }
    /// <summary>
    /// Unlike the other student rows, every property here is a string, StudentId and RollNo
    /// included, so parsing is needed before comparing them with int ids. It also carries branch
    /// address and logo fields next to the student fields.
    /// </summary>
    public class AbsentStudentList
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string MobileNo1 { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string BranchName { get; set; }
        public string DisplayBranchName { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string BranchAddressLine3 { get; set; }
        public string BranchAddressLine4 { get; set; }
        public string BranchContactNo { get; set; }
        public string BranchLogo { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// IsAbsent is a string flag rather than a bool, so its accepted values are set by whoever
        /// fills it.
        /// </summary>
        public string IsAbsent { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string TodayDate { get; set; }
    }
    /// <summary>
    /// Repeats the notification fields of StudentAttendanceRecord but is keyed by StaffId instead
    /// of StudentId, and it adds a PageUrl.
    /// </summary>
    public class StaffNotificationRecord
    {
        public string Action { get; set; }
        public string CreatedOn { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string usedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string UploadDate { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
        public string PageUrl { get; set; }
        public string SentBy { get; set; }
    }
}
