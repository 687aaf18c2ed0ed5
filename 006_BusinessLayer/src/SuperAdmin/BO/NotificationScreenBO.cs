/*
 * Describes one thought image for a branch and school, with its file type, language and dates, and
 * ResponseNotificationThoughtBO returns a list of them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class NotificationThoughtBO
    {
        public string Action { get; set; }

        public int BranchId { get; set; }

        public int SchoolId { get; set; }

        public int ThoughtId { get; set; }

        public string FileType { get; set; }

        public string ThoughtImage { get; set; }

        public string CreatedBy { get; set; }

        /// <summary>
        /// UploadDate and ThoughtDate are both strings, so their date format is whatever the
        /// producer writes.
        /// </summary>
        public string UploadDate { get; set; }

        public string ImgLanguage { get; set; }

        public string ThoughtDate { get; set; }
    }

    public class ResponseNotificationThoughtBO
    {
        public List<NotificationThoughtBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
