/*
 * Holds staff attendance data for one branch: season timing rules, per-staff attendance entries,
 * and two shapes of in/out records. ResponseBioMetricAttendanceBO wraps a list of these holders
 * with a response code, a message and a record count. All members are plain properties with no
 * logic, so counts, times and statuses are stored as given, and dates and times are kept as
 * strings.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class BioMetricAttendanceBO
    {
        public int BranchId { get; set; }
        /// <summary>
        /// CreatedBy and StaffcategoryId are nullable here, so null means unset. BranchId is a
        /// plain int and reads 0 when it is unset.
        /// </summary>
        public int? CreatedBy { get; set; }
        public int? StaffcategoryId { get; set; }
        /// <summary>
        /// The attendance date is a string, so no format is enforced.
        /// </summary>
        public string AttendanceDate { get; set; }
        /// <summary>
        /// The four lists start as null until assigned, so readers must check for null before they
        /// enumerate them.
        /// </summary>
        public List<SeasonMaster> SeasonMaster { get; set; }
        public List<AttendanceItemList> AttendanceItemList { get; set; }
        public List<StaffInOutAttendanceRecord> StaffInOutAttendanceRecord { get; set; }
        public List<StaffBiometricAttendanceRecordList> StaffBiometricAttendanceRecordList { get; set; }
    }

    public class ResponseBioMetricAttendanceBO
    {
        public List<BioMetricAttendanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Describes one season's timing for a staff category. Start and end dates and school in/out
    /// times are strings, while the late and early thresholds are nullable ints.
    /// </summary>
    public class SeasonMaster
    {
        public int? Id { get; set; }
        public int? StaffcategoryId { get; set; }
        public string SeasonName { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string SchoolInTime { get; set; }
        public string SchoolOutTime { get; set; }
        /// <summary>
        /// LateIntime and EarlyOutTime are int? and hold null when no value was set. Any unit for
        /// these numbers is decided outside this class.
        /// </summary>
        public int? LateIntime { get; set; }
        public int? EarlyOutTime { get; set; }
        /// <summary>
        /// IsActive is a bool here, unlike the int or string IsActive fields on other classes in
        /// this namespace.
        /// </summary>
        public bool IsActive { get; set; }
        public string StaffCategory { get; set; }
        public string Uploaddate { get; set; }
    }

    /// <summary>
    /// Holds one staff member's attendance entry for a date, with integer counters for each status
    /// plus in/out times and remarks as strings.
    /// </summary>
    public class AttendanceItemList
    {
        public int StaffId { get; set; }
        /// <summary>
        /// Present, Absent, Holiday, GameLeave, SummerVacation, Pending and Leave are independent
        /// ints. Nothing here requires exactly one of them to be set.
        /// </summary>
        public int Present { get; set; }
        public int Absent { get; set; }
        public int Holiday { get; set; }
        public int GameLeave { get; set; }
        public int SummerVacation { get; set; }
        public int Pending { get; set; }
        public int Leave { get; set; }
        public string LeaveResion { get; set; }
        public string AttendanceDate { get; set; }
        public string InTime { get; set; }
        public string InTimeRemarks { get; set; }
        public string OutTime { get; set; }
        public string OutTimeRemarks { get; set; }
        /// <summary>
        /// IsBiometricStatus is an int, while StaffBiometricAttendanceRecordList carries
        /// BiometricStatus as a string.
        /// </summary>
        public int IsBiometricStatus { get; set; }
    }

    /// <summary>
    /// Holds one staff member's attendance report row: identity, contact details, counters, and
    /// in/out times with status, remarks and differences, all as strings except the ids and
    /// counters.
    /// </summary>
    public class StaffInOutAttendanceRecord
    {
        public int SchoolId { get; set; }
        public string SchoolName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string ImagePath { get; set; }
        public string UploadDate { get; set; }
        public int Present { get; set; }
        public int Absent { get; set; }
        public int Leave { get; set; }
        public int Holiday { get; set; }
        public int GameLeave { get; set; }
        public int SummerVacation { get; set; }
        public int Pending { get; set; }
        public string LeaveResion { get; set; }
        public string FatherName { get; set; }
        public string StaffCategory { get; set; }
        /// <summary>
        /// StaffCategoryId is a string in this class, but an int? on BioMetricAttendanceBO.
        /// </summary>
        public string StaffCategoryId { get; set; }
        public string Intime { get; set; }
        public string InTimeRemarks { get; set; }
        public string InTimeStatus { get; set; }
        public string OutTimeRemarks { get; set; }
        public string OutTime { get; set; }
        public string OutTimeStatus { get; set; }
        public string InSchoolTime { get; set; }
        public string OutSchoolTime { get; set; }
        public string LateInTime { get; set; }
        public string EarlyOutTime { get; set; }
        public string InTimeDiff { get; set; }
        public string OutTimeDiff { get; set; }
    }

    /// <summary>
    /// Has the same properties, in the same order, as StaffInOutAttendanceRecord, plus
    /// BiometricStatus. Code that maps between the two can copy member by member and only needs to
    /// handle that one extra field.
    /// </summary>
    public class StaffBiometricAttendanceRecordList
    {
        public int SchoolId { get; set; }
        public string SchoolName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string ImagePath { get; set; }
        public string UploadDate { get; set; }
        public int Present { get; set; }
        public int Absent { get; set; }
        public int Leave { get; set; }
        public int Holiday { get; set; }
        public int GameLeave { get; set; }
        public int SummerVacation { get; set; }
        public int Pending { get; set; }
        public string LeaveResion { get; set; }
        public string FatherName { get; set; }
        public string StaffCategory { get; set; }
        public string StaffCategoryId { get; set; }
        public string Intime { get; set; }
        public string InTimeRemarks { get; set; }
        public string InTimeStatus { get; set; }
        public string OutTimeRemarks { get; set; }
        public string OutTime { get; set; }
        public string OutTimeStatus { get; set; }
        public string InSchoolTime { get; set; }
        public string OutSchoolTime { get; set; }
        public string LateInTime { get; set; }
        public string EarlyOutTime { get; set; }
        public string InTimeDiff { get; set; }
        public string OutTimeDiff { get; set; }
        /// <summary>
        /// BiometricStatus is a string, and no set of allowed values is enforced here.
        /// </summary>
        public string BiometricStatus { get; set; }
    }
}
