/*
 * HomeworkBO holds a homework upload request: branch and class, a packed SectionIdList, audit
 * fields and sending options, with one HomeworkSection1 entry per section. ResponseHomework1 wraps
 * a list of these with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class HomeworkBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// UploadDate and UpdatedDate are DateTime values, so when unset they hold
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime UploadDate { get; set; }
        public int UpdatedBy { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string UpdatedIpAddress { get; set; }
        public string SectionIdList { get; set; }
        public string SentType { get; set; }
        public string composeSMSOption { get; set; }
        public string pageName { get; set; }
        public int UserId { get; set; }
        public List<HomeworkSection1> HomeworkSectionList { get; set; }
    }
    public class ResponseHomework1
    {
        public List<HomeworkBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is set independently of the list.
        /// </summary>
        public Int32 RecordCount { get; set; }
    }
    /// <summary>
    /// Per-section content. UploadDate is a string here, unlike the DateTime on HomeworkBO.
    /// </summary>
    public class HomeworkSection1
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
}
