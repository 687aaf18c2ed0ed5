/*
 * Data holders for hostel attendance. AttendanceHostelBo carries branch, school code, building,
 * block, class and section filters, request metadata, date strings, and lists of attendance
 * records, sections and absent students. ResponseAttendanceHostel wraps a list of them with a
 * code, message and record count. StudentAttendanceHostelRecord is the per-student row, combining
 * location, identity, contact and app-use fields with attendance counters and message-sending
 * results.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class AttendanceHostelBo
    {
        public  int BranchId { get; set; }
        public string SchoolCode { get; set; }
        public int BuildingId { get; set; }
        public int BlockId { get; set; }
        public int ClassId { get; set; }
        /// <summary>
        /// sectionId and SectionId are two separate properties that differ only in case; setting
        /// one leaves the other unchanged, so callers must agree on which one carries the section.
        /// </summary>
        public int sectionId { get; set; }
        public int SectionId { get; set; }
        public string Action { get; set; }
        public string PageName { get; set; }
        public string IpAddress { get; set; }
        public string CreatedBy { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        /// <summary>
        /// FromDate, ToDate and TodayDate are strings, so this class does no date parsing.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string TodayDate { get; set; }
        public List<StudentAttendanceHostelRecord> StudentAttendanceHostelList { get; set; }
        public List<SectionMaster> SectionList { get; set; }
        public int PeriodId { get; set; }
        public int SubjectId { get; set; }
        public int StaffId { get; set; }
        public List<AbsentStudentList> absentStudentList { get; set; }
    }
    public class ResponseAttendanceHostel
    {
        public List<AttendanceHostelBo> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StudentAttendanceHostelRecord
    {
        public string HostelName { get; set; }
        public string HostelNo { get; set; }
        public int BuildingId { get; set; }
        public string BuildingName { get; set; }
        public int BlockId { get; set; }
        public string BlockName { get; set; }

        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        /// <summary>
        /// MobileNo1, MobileNo2 and MobileNo are independent fields; nothing here derives MobileNo
        /// from the other two.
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
        /// <summary>
        /// Persent, Absent, Holiday, Leave, GameLeave, SummerVacation and Pending are separate
        /// integer counters; no total is computed or checked here.
        /// </summary>
        public int Persent { get; set; }
        public int Absent { get; set; }
        public int Holiday { get; set; }
        public int Leave { get; set; }
        public string LeaveResion { get; set; }
        public string status { get; set; }
        /// <summary>
        /// SentSMS with SMSResponse and SentNotification with NotificationResponse hold each send
        /// and its result as strings.
        /// </summary>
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
        public string SubjectName { get; set; }
        public string PeriodName { get; set; }
        public string SentBy { get; set; }
        public int Amount { get; set; }
    }
}
