/*
 * Plain data classes with no logic that carry homework, indiscipline messaging, section, student
 * and student leave report data between the API layer and its callers. Request-style classes such
 * as HomeworkEntities, IndesciplineBO, SectionHomework and StudentLeaveReportBO hold filter values
 * and nest lists of the row classes. Each Response class wraps a list of its request class with
 * responseCode, responseMessage and RecordCount, the same members the hostel settings code fills
 * on its response. The same value is often typed differently across classes, dates as DateTime or
 * string and flags as bool or string, so values must be converted when copied between them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Net.Http;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.RALVINEX.API;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Homework request and result holder; UploadDate and UpdatedDate are DateTime here, while
    /// HomeworkList and the student message classes carry upload dates as strings.
    /// </summary>
    public class HomeworkEntities
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int CreatedBy { get; set; }

        public DateTime UploadDate { get; set; }
        public int UpdatedBy { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string UpdatedIpAddress { get; set; }
        /// <summary>
        /// SectionIdList is a single string, not a list, while HomeworkSectionList below holds
        /// per-section objects; filling one does not fill the other, since nothing here links them.
        /// </summary>
        public string SectionIdList { get; set; }
        public string SentType { get; set; }
        public string ComposeSMSOption { get; set; }
        public string PageName { get; set; }
        public string ActionResult { get; set; }
        public List<HomeworkSection> HomeworkSectionList { get; set; }
        public List<Homework> HomeworkMessageList { get; set; }
        public List<HomeworkMessageStudentList> HomeworkMessageStudentList { get; set; }  
    }

    /// <summary>
    /// Wraps results as a list of HomeworkEntities; RecordCount is a separate int and is not
    /// computed from the list.
    /// </summary>
    public class ResponseHomework
    {
        public List<HomeworkEntities> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One section's homework text together with its HomeworkId.
    /// </summary>
    public class HomeworkSection
    {
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string HomeworkContent { get; set; }
        public int HomeworkId { get; set; }
    }

    /// <summary>
    /// Message content for one section; image, audio and video are carried only as path strings,
    /// with no file data in the object.
    /// </summary>
    public class Homework
    {   
        public int SectionId { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string HomeworkImage { get; set; }
        public string Title { get; set; } 
        public string audioPath { get; set; }
        public string videoPath { get; set; }
    }

    /// <summary>
    /// Per-student delivery row: SentSMS and SentNotification are text with matching response text
    /// fields, and RollNo is an int, whereas StudentSettingHostelList in the hostel code keeps
    /// RollNo as a string.
    /// </summary>
    public class HomeworkMessageStudentList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string fatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string HomeworkImage { get; set; }
        public string audioPath { get; set; }
        public string videoPath { get; set; }
        public string Title { get; set; }
        public int messageId { get; set; }
        public string uploadDate { get; set; }
    }

    /// <summary>
    /// Indiscipline request holder mixing filters, recipient lists and template fields. fromDate
    /// and toDate are strings, so their format is set by whatever code fills and reads them.
    /// IsActive is bool here but a string in IndisciplineInbuiltTemplate.
    /// </summary>
    public class IndesciplineBO
    {
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string PageName { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }
        public List<StudentList> studentListView { get; set; }
        public List<MessageStudentList> MessageStudentList { get; set; } 
        public List<IndisciplineInbuiltTemplate> IndisciplineInbuiltTemplate { get; set; }
        public string Action { get; set; }
        public string EnglishTemplate { get; set; }
        public string HindiTemplate { get; set; }
        public bool IsActive { get; set; }
        public int Id { get; set; }
        
    }
    public class ResponseIndescipline
    {
        public List<IndesciplineBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One stored template with English and Hindi text; every field except Id is a string, IsActive
    /// and UploadDate included.
    /// </summary>
    public class IndisciplineInbuiltTemplate
    {
        public int Id { get; set; }  
        public string EnglishTemplate { get; set; }  
        public string HindiTemplate { get; set; }       
        public string IsActive { get; set; }       
        public string UploadDate { get; set; }

    }

    /// <summary>
    /// Groups homework rows for one class in a branch; each HomeworkList entry names its own
    /// section.
    /// </summary>
    public class SectionHomework
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
 
        public List<HomeworkList> objHomeworkList { get; set; }
    }

    public class ResponseSectionHomework
    {
        public List<SectionHomework> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Flattened homework row with its section name and id, and UploadDate kept as text.
    /// </summary>
    public class HomeworkList
    {
        public string SectionName { get; set; }
        public int SectionId { get; set; } 
        public int HomeworkId { get; set; }   
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        public string HomeworkImage { get; set; }
        public string Title { get; set; } 
        public string audioPath { get; set; }
        public string videoPath { get; set; }
        public string UploadDate { get; set; }
    }

    /// <summary>
    /// Section row keyed by SectionId and tied to its class through ClassId.
    /// </summary>
    public class SectionMaster
    {
        public int ClassId { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
    }
   
    public class ResponseSectionMaster
    {
        public List<SectionMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// Student row used when choosing recipients; the usedApp, UsedSMS and RALVINEX flags are kept as
    /// text.
    /// </summary>
    public class StudentList
    {
        /// <summary>
        /// studentId, classId, sectionId and rollNo start lower-case here, unlike StudentId and
        /// RollNo in MessageStudentList, so code that maps between the two must pair the fields by
        /// hand.
        /// </summary>
        public int studentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string fatherName { get; set; }
        public string ClassName { get; set; }
        public int classId { get; set; }  
        public string SectionName { get; set; }  
        public int sectionId { get; set; }      
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; } 
        public string usedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string SentSMS { get; set; }
        public string sentNotification { get; set; }
        public string SMSResponce { get; set; }
        public string NotificationResponse { get; set; }
        public string message { get; set; }
        public string sentMessageTemplate { get; set; }
        public string Title { get; set; }
        public int messageId { get; set; }
        public int rollNo { get; set; }
        public string EnrollmentNo { get; set; }
    }

    /// <summary>
    /// Like HomeworkMessageStudentList without the media fields; it uses SMSResponce where that
    /// class uses SMSResponse, so the two cannot be copied by matching names alone.
    /// </summary>
    public class MessageStudentList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string fatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; } 
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponce { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string message { get; set; }
        public string SentMessageTemplate { get; set; }
        public int messageId { get; set; }
       
        public string uploadDate { get; set; }
    }

    /// <summary>
    /// Leave report request: ClassId, SectionId, StaffId, StudentId, Status and the string date
    /// range act as filters, and the two lists hold the per-leave and per-student results.
    /// </summary>
    public class StudentLeaveReportBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StaffId { get; set; }  
        public int StudentId { get; set; }  
        public string FromDate { get; set; }  
        public string Status { get; set; }      
        public string ToDate { get; set; }
        public string Action { get; set; } 
        public List<StudentleaveReportRecord> stdLeaveReportRecord { get; set; }
        public List<StudentleaveReportRecordStudentWise> stdLeaveReportRecordStudentWise { get; set; }
    }
    public  class ResponseStudenLeaveReport
    {
        public List<StudentLeaveReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One leave application; all dates are strings and only leaveDuration and the ids are ints.
    /// </summary>
    public class StudentleaveReportRecord
    {
        public string AppliedDate { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int SectionId { get; set; }
        public int StaffId { get; set; }
        public int ClassId { get; set; }
        public string FromDate { get; set; }
        public string  ToDate { get; set; }
        public string  LeaveStatus { get; set; }
        public string  ClassName { get; set; }
        public string  Approveddate { get; set; }
        public string  ApprovedRemarks { get; set; }
        public string  CancelOn { get; set; }
        public string  SectionName { get; set; }
        public string  StaffName { get; set; }
        public int  leaveDuration { get; set; }
        public string  Remarks { get; set; }
    }
    /// <summary>
    /// Per-student summary row with leaveDuration and times held as integers.
    /// </summary>
    public class StudentleaveReportRecordStudentWise
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string StaffName { get; set; }
        public int leaveDuration { get; set; }
        public int times { get; set; }
    }

}
