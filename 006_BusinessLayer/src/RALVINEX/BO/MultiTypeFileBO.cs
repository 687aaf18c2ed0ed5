/*
 * Data holders for files sent to students, with per-student delivery and read status, and for
 * device notification registration. MultiTypeFileBO carries one request's filters, file details
 * and schedule, packs several multi-value fields into single strings (ClassListId, StudentIdList,
 * FileIdList, studentFileHistoryIdList, filePathList), and holds result rows in studentList,
 * filegrouplist and StudentNotificationRecord. NotificationBO carries one user's device keys and a
 * list of NotificationList rows. ResponseMultiTypeFileBO and ResponseNotificationBO each wrap a
 * list of their object with a code, a message and a record count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// The list-valued string fields have no separator defined here, so producer and consumer must
    /// agree on one. Singular fields such as ClassId and FileId sit alongside them and are not
    /// derived from them.
    /// </summary>
    public class MultiTypeFileBO
    {
        public string Action { get; set; }
        public int StaffId { get; set; }
        public string dtasstring { get; set; }
        public string Title { get; set; }
        public int SubjectId { get; set; }
        public string MagazinePath { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string ClassListId { get; set; }
        public string ActionResult { get; set; }//For Result of success or error
        public int CategoryId { get; set; }
        public string CategoryCode { get; set; }
        public string FileCategoryName { get; set; }
        public string FileTitle { get; set; }
        public string FileType { get; set; }
        public string FileDescription { get; set; }
        public string UploadDate { get; set; }
        public int CreatedBy { get; set; }
        public string filePathList { get; set; }//FilePath
        public string StudentIdList { get; set; }
        public string pageName { get; set; }
        public string composeSMSOption { get; set; }//1,2
        public string SentType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// FileId is the only nullable int here, so null can stand apart from an id of zero; every
        /// other int reads zero when unset.
        /// </summary>
        public int? FileId { get; set; }
        public string FileIdList { get; set; }
        public int studentFileHistoryId { get; set; }
        public string studentFileHistoryIdList { get; set; }
        /// <summary>
        /// IsActive and IsScheduleWise are bools that default to false, so a new object is inactive
        /// and not schedule-wise until they are set.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Start and end are split into separate date and time strings, with ScheduleTime held
        /// apart, and nothing here combines or validates them.
        /// </summary>
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string EndDate { get; set; }
        public string EndTime { get; set; }

        public List<FileStudentList> studentList { get; set; }
        public List<FileGroupList> filegrouplist { get; set; }

        public List<StudentNotificationRecord> StudentNotificationRecord { get; set; }

        public string SentTo { get; set; }

        public string AdmissionStatus { get; set; }//(complted,Ongoing)
        public string Status { get; set; }//(complted,Ongoing)

        public string ScheduleTime { get; set; }
        public bool IsScheduleWise { get; set; }
        public int FeeGroupId { get; set; }

    }
    public class ResponseMultiTypeFileBO
    {
        #region Public Properties
        /// <summary>
        /// required to save response form service
        /// File List
        /// </summary>
        #region ResponseObject
        public List<MultiTypeFileBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

        #endregion

        #endregion
    }
    /// <summary>
    /// RollNo is a long, unlike the int ids around it. IsActive, IsRead and SentNotification are
    /// strings, so tests against them compare text rather than booleans.
    /// </summary>
    public class FileStudentList
    {
        public string MagazinePath { get; set; }
        public int fileCategoryId { get; set; }
        public int studentFileHistoryId { get; set; }
        public int FileId { get; set; }
        public string CategoryName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
        public long RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string FilePath { get; set; }
        public string FileThumbPath { get; set; }
        public string FileType { get; set; }//Image,Doc,Magazine
        public string FileTitle { get; set; }
        public string FileDescription { get; set; }
        public int CreatedBy { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string uploadDate { get; set; }
        public string IsActive { get; set; }
        public string StudentFileStatus { get; set; }
        public string IsRead { get; set; }//IsRead Yes/No 
        public string ReadDate { get; set; }//ReadDate 
        public int BranchId { get; set; }

    }
    /// <summary>
    /// FileCount, totlaStudent, StudentReply and StudentNotReply are strings, so totals must be
    /// parsed before any arithmetic.
    /// </summary>
    public class FileGroupList
    {
        public string SubjectName { get; set; }
        public string MagazinePath { get; set; }
        public int FileId { get; set; }
        public string CategoryName { get; set; }
        public int fileCategoryId { get; set; }
        public string fileCategoryCode { get; set; }
        public string FileTitle { get; set; }
        public string FilePath { get; set; }
        public string FileDescription { get; set; }
        public string UploadDate { get; set; }
        public string FileType { get; set; }//Image,Doc,Magazine
        public string FileCount { get; set; }
        public string totlaStudent { get; set; }


        public string FileStatus { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string SenderName { get; set; }
        public string StudentNotReply { get; set; }
        public string StudentReply { get; set; }
        public string StartDate { get; set; }
        public string StartTime { get; set; }
        public string EndDate { get; set; }
        public string EndTime { get; set; }
        public string SentBy { get; set; }

        /// <summary>
        /// Boolean is System.Boolean, the same type as bool, so EditStatus defaults to false like
        /// the other flags.
        /// </summary>
        public Boolean EditStatus { get; set; }


    }
    /// <summary>
    /// C# names are case-sensitive, so subjectname and Subjectname are two separate properties, and
    /// setting one leaves the other null. Every field here, including the ids, is a string.
    /// </summary>
    public class StudentNotificationRecord
    {
        public string studentFileHistoryId { get; set; }
        public string subjectname { get; set; }
        public string StudentId { get; set; }
        public string Subjectname { get; set; }
        public string Mobile1 { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Title { get; set; }
        public string UsedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }

    }
    /// <summary>
    /// userId and UserNo are separate ints that nothing here relates. The device fields describe a
    /// single registration, while notificationlist can hold several rows.
    /// </summary>
    public class NotificationBO
    {
        public int userId { get; set; }
        public int AppAccessId { get; set; }
        public string NotificationKey { get; set; }
        public string DeviceKey { get; set; }
        public string DeviceType { get; set; }
        public string IpAddress { get; set; }
        public int UserNo { get; set; }

        public List<NotificationList> notificationlist { get; set; }

        public string UserStatus { get; set; }
        public string DeviceDetails { get; set; }
    }
    /// <summary>
    /// RecordCount is independent of responseObject.Count and is only as accurate as whoever sets
    /// it.
    /// </summary>
    public class ResponseNotificationBO
    {
        #region Public Properties
        /// <summary>
        /// required to save response form service
        /// NotificationList
        /// </summary>
        #region NotificationList
        public List<NotificationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

        #endregion

        #endregion
    }
    /// <summary>
    /// Id and userId are ints, while IsActive is a string, so an active check here compares text.
    /// </summary>
    public class NotificationList
    {

        public int userId { get; set; }
        public string NotificationKey { get; set; }
        public string DeviceKey { get; set; }
        public string DeviceType { get; set; }
        public int UserNo { get; set; }
        public string IsActive { get; set; }
        public int Id { get; set; }
    }
}
