/*
 * Defines the data shapes for gallery posts. GalleryBO holds the targeting ids, date strings,
 * image and video paths with their thumbnails, sending options, and a list of per-student
 * GalleryList rows. ResponseGalleryBO wraps a list of GalleryBO with a code, a message and a
 * count. All members are auto-properties without logic.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class GalleryBO
    {
        public string Action { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Message { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// Each media file has a separate thumbnail path. Nothing requires a thumbnail to be set
        /// when its main path is set.
        /// </summary>
        public string ImageThumbPath { get; set; }
        public string VideoPath { get; set; }
        public string VideoThumbPath { get; set; }
        public string Title { get; set; }
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// pageName and composeSMSOption start with a lowercase letter here, unlike PageName and
        /// ComposeSMSOption on other BO types. Case-sensitive mapping must account for this.
        /// </summary>
        public string pageName { get; set; }
        public string composeSMSOption { get; set; }
        public string SentType { get; set; }
        public string ActionResult { get; set; }
        public List<GalleryList> galleryStudentList { get; set; }
    }
    public class ResponseGalleryBO
    {
        /// <summary>
        /// RecordCount is independent of responseObject.Count.
        /// </summary>
        public List<GalleryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
    /// <summary>
    /// A per-student delivery row. ImagePath and GalleryImagePath are distinct fields, and ImageId,
    /// StudentId and RollNo are ints while every status and response field is a string.
    /// </summary>
    public class GalleryList
    {
        public int ImageId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string UsedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Title { get; set; }
        public string GalleryImagePath { get; set; }
        public string ImageThumbPath { get; set; }
        public string VideoPath { get; set; }
        public string VideoThumbPath { get; set; }
        public string uploadDate { get; set; }
        public string Status { get; set; }
    }
}
