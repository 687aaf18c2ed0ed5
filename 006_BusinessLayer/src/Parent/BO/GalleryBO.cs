/*
 * Declares the gallery data shapes as plain auto-property classes. GalleryBO carries Action, a
 * string date range, StudentId and a gallerylist, which is null until assigned. ResponseGalleryBO
 * wraps a list of GalleryBO with a code, a message and a RecordCount that is set independently of
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.Parent.BO
{
    public class GalleryBO
    {
        public string Action { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StudentId { get; set; }
        public List<GalleryList> gallerylist { get; set; }
    }
    public class ResponseGalleryBO
    {
        public List<GalleryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Each row has the same student and delivery fields as the circular rows, but carries image
    /// and video paths each paired with a thumbnail path instead of audio.
    /// </summary>
    public class GalleryList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ImagePath { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo { get; set; }
        public string SentSMS { get; set; }
        public string SMSResponse { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Message { get; set; }
        public string SentMessageTemplate { get; set; }
        /// <summary>
        /// The full image path and ImageThumbPath are separate strings; nothing here derives one
        /// from the other, so both must be filled.
        /// </summary>
        public string GalleryImagePath { get; set; }
        public string ImageThumbPath { get; set; }
        public string VideoPath { get; set; }
        public string VideoThumbPath { get; set; }
        public string Title { get; set; }
        public int MessageId { get; set; }
        public string UploadDate { get; set; }

        public string IsRead { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
    }
}
