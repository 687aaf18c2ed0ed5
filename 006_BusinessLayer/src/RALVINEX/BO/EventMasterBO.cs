/*
 * Describes events, their files, their target students and per-student delivery rows.
 * EventMasterBO carries the event's own fields alongside seven lists whose element classes are
 * declared below, and ResponseEventMasterBO wraps results with a code, a message and a count. All
 * of these are plain auto-property classes without logic. Dates, times and counts are held as
 * strings, so parsing and validation fall to the code that reads them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class EventMasterBO
    {
        public int Section { get; set; }
        public int ClassId { get; set; }
        public string Months { get; set; }
        /// <summary>
        /// CategoryId, Category and EventCategoryId are three independent ints. Setting one leaves
        /// the other two at 0.
        /// </summary>
        public int CategoryId { get; set; }
        public int Category { get; set; }
        public string Position { get; set; }
        public string Remarks { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// JsonData, JsonData2 and StudentList are plain strings. This class neither parses nor
        /// checks whatever text they hold.
        /// </summary>
        public string JsonData { get; set; }
        public string JsonData2 { get; set; }
        public string StudentList { get; set; }
        public bool isActive { get; set; }
        /// <summary>
        /// StudentId is a string here, while StudentIdList and StudentEventList elements use int.
        /// Moving a value between them needs an explicit conversion.
        /// </summary>
        public string StudentId { get; set; }
        public int Id { get; set; }
        public string UpdatedBy { get; set; }
        public int BranchId { get; set; }
        public string Location { get; set; }
        public int CreatedBy { get; set; }
        public string Action { get; set; }

        public int EventCategoryId { get; set; }

        public string CategoryName { get; set; }

        public string EventName { get; set; }

        public string Description { get; set; }

        public string FromDate { get; set; }

        public string ToDate { get; set; }

        public string StartTime { get; set; }

        public string UploadDate { get; set; }

        public string EndTime { get; set; }

        public string SentTo { get; set; }

        /// <summary>
        /// FileCount and StudentCount are strings, so they must be parsed before they can be
        /// compared or added.
        /// </summary>
        public string FileCount { get; set; }
        public string StudentCount { get; set; }

        public string pageName { get; set; }
        public int CommonMasterValueCode { get; set; }
        public string EventType { get; set; }
        public string EventLocation { get; set; }
        public string composeSMSOption { get; set; }
        public string SentType { get; set; }
        /// <summary>
        /// Each list defaults to null, so code that reads them cannot assume an empty list when
        /// nothing was assigned.
        /// </summary>
        public List<EventFilePathList> EventFilePathList { get; set; }

        public List<ClassIdList1> ClassIdList { get; set; }

        public List<HouseNameList> HouseNameList { get; set; }
        public List<StudentIdList> StudentIdList { get; set; }

        public List<StudentEventList> Studenteventlist { get; set; }

        public List<StudentEventNotificationList> StudentEventNotificationList { get; set; }


        public List<EventStudentList> EventStudentList { get; set; }
    }



    /// <summary>
    /// Each file row links to its event through EventMasterId and keeps its own Id and FileType
    /// string.
    /// </summary>
    public class EventFilePathList
    {
        public int Id { get; set; }
        public int EventMasterId { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
    }

    public class ClassIdList1
    {
        public int ClassId { get; set; }
    }

    public class HouseNameList
    {
        public string HouseName { get; set; }
    }


    public class StudentIdList
    {
        public int StudentId { get; set; }
    }

    /// <summary>
    /// Pairs a student id with a Position string, so a position can be recorded per student within
    /// the same event.
    /// </summary>
    public class StudentEventList
    {
        public int StudentId { get; set; }
        public string Position { get; set; }
    }

    /// <summary>
    /// One delivery row per student for an event. It holds the contact number, the message template
    /// text and title, and four strings named for SMS and notification sending and their responses,
    /// with nothing here restricting their values.
    /// </summary>
    public class StudentEventNotificationList
    {
        public int EventId { get; set; }
        public int StudentId { get; set; }
        public string MobileNo1 { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
        public string UsedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }

        public string Location { get; set; }
    }


    public class ResponseEventMasterBO
    {
        public List<EventMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Every field except Id is a string, including BranchId, EventCategoryId and StudentId, which
    /// are ints in EventMasterBO. Copying between the two types therefore needs conversions.
    /// </summary>
    public class EventStudentList
    {
        public int Id { get; set; }
        public string BranchId { get; set; }
        public string EventCategoryId { get; set; }
        public string CategoryName { get; set; }
        public string EventName { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string EventLocation { get; set; }
        public string Date { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string HouseName { get; set; }
        public string MobileNo1 { get; set; }
        public string StudentResult { get; set; }
        public string OverAllResult { get; set; }
        public string MessageDetail { get; set; }
        public string SentTo { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
    }
}
