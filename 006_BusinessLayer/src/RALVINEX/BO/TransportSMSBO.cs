/*
 * Carries data for transport-related student messages. TransportSMSBO holds filter and action
 * values, dates and several lists, one of which is the StudentTransportList declared here.
 * ResponseTransport wraps a list of TransportSMSBO with a code, a message and a count. All three
 * classes are plain auto-property holders, and every list stays null until assigned.
 */
using System;
using System.Collections.Generic;
using BusinessLayer.Transport.BO;

namespace BusinessLayer.RALVINEX.BO
{
  public class TransportSMSBO
    {
        public int StudentId { get; set; }
        public int BranchId { get; set; }

        public string SchoolCode { get; set; }
        public int ClassId { get; set; }

        /// <summary>
        /// sectionId and SectionId are two distinct properties differing only in case. C# keeps
        /// them apart, so a value set on one is not seen through the other.
        /// </summary>
        public int sectionId { get; set; }
        
        public int SectionId { get; set; }

        public string  Action { get; set; }
        public string  PageName { get; set; }
        public string IpAddress { get; set; }
        public string CreatedBy { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        /// <summary>
        /// FromDate, ToDate and TodayDate are unparsed strings, so no format or order is checked
        /// here.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        public string TodayDate { get; set; }

        public List<TransportStudentList> TransportStudentList { get; set; }

        public List<StudentTransportList> StudentTransportList { get; set; }
         
        public List<SectionMaster> SectionList { get; set; }
      

        /// <summary>
        /// PeriodId and SubjectId default to 0 when not set.
        /// </summary>
        public int PeriodId { get; set; }
        public int SubjectId { get; set; }

        public List<AbsentStudentList> absentStudentList { get; set; }

    }

    public class ResponseTransport
    {
        public List<TransportSMSBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// A student row with almost the same student and attendance columns as
    /// StudentAttendanceMessRecord. It adds Action, CreatedOn and BranchId but drops the mess,
    /// gender and Attendance fields.
    /// </summary>
    public class StudentTransportList
    {
        public string Action { get; set; }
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
        public string EnrollmentNo { get; set; }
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
        /// The present counter here is named Persent rather than Present as in
        /// StudentAttendanceMessRecord, so code copying between the two must map that name by hand.
        /// Like the counters that follow, it is an independent int with no total.
        /// </summary>
        public int Persent { get; set; }
        public int Absent { get; set; }
        public int Holiday { get; set; }
        public int Leave { get; set; }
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
        public string SubjectName { get; set; }
        public string PeriodName { get; set; }
        public string SentBy { get; set; }
        /// <summary>
        /// Amount is an int, so it holds only whole numbers.
        /// </summary>
        public int Amount { get; set; }

    }
}
