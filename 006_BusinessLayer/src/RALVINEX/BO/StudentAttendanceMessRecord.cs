/*
 * A single flat row combining mess and slot, class and section, student identity and contact
 * numbers, attendance tallies, message-delivery strings, subject and period, and an amount for one
 * student. It is a plain auto-property class with no logic, so ints default to 0 and strings to
 * null.
 */
namespace BusinessLayer.RALVINEX.BO
{
    public class StudentAttendanceMessRecord
    {
        public int StudentMessId { get; set; }
        public int MessId { get; set; }
        public string MessName { get; set; }
        public int MessSlotId { get; set; }
        public string MessSlotName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// RollNo is an int here, whereas AttendanceNotMarkedBO stores it as a string.
        /// </summary>
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo2 { get; set; }
        /// <summary>
        /// MobileNo sits next to MobileNo1 and MobileNo2 as a third independent phone field.
        /// </summary>
        public string MobileNo { get; set; }
        public string ImagePath { get; set; }
        public string usedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string UploadDate { get; set; }
        /// <summary>
        /// The attendance tallies (Present, Absent, Holiday, Leave, GameLeave, SummerVacation,
        /// Pending) are separate ints with no total. Nothing here sums them or checks them against
        /// each other.
        /// </summary>
        public int Present { get; set; }
        public int Absent { get; set; }
        public int Holiday { get; set; }
        public int Leave { get; set; }
        public string LeaveResion { get; set; }
        public string status { get; set; }
        /// <summary>
        /// The SMS and notification strings record sending details. Their allowed values are not
        /// fixed by any type.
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
        
        /// <summary>
        /// Attendance and status are free strings kept alongside the numeric tallies, and nothing
        /// keeps them in step with those counts.
        /// </summary>
        public string Attendance { get; set; }
    }
}
