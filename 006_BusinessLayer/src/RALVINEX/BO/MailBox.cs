/*
 * Data holders for an in-app mail feature. MailBox carries one message's header, body and sender
 * details along with lists of recipients, attachments, sent items, inbox items and teachers, and
 * ResponseMailBox wraps a list of MailBox with a code, a message and a record count. SentMail and
 * Inbox share most fields; SentMail adds MailSentTo and Inbox adds SendBy. All lists start null
 * until assigned.
 */
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class MailBox
    {
          public int MailBoxMasterId { get; set; }
        public int ClassId { get; set; }
        public int BranchId { get; set; }
        public string Title { get; set; }
        public int UserId { get; set; }
        public int StudentId { get; set; }
        public string MailBoxDetail { get; set; }
        public int PriorityNo { get; set; }
     
        public string MailType { get; set; }
        public int AppAccessType { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// Each recipient entry holds both UserId and StudentId as ints, so an absent id reads as
        /// zero rather than null.
        /// </summary>
        public List<MailSentUserId> MailSentUserIdList { get; set; }
        public List<MailBoxAttachmentFile> MailBoxAttachmentFileList { get; set; }
        public List<SentMail> SentMailList { get; set; }
        public List<Inbox> InboxMailList { get; set; }
        public List<TeacherList> TeacherDetailList { get; set; }
    }
    public class ResponseMailBox
    {
        #region Public Properties
        /// <summary>
        /// required to save response form service
        /// MailBox Properties
        /// </summary>
        #region MailBox
        public List<MailBox> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

        #endregion

        #endregion
    }

    public class MailSentUserId
    {
        public int UserId { get; set; }
        public int StudentId { get; set; }
    }
    public class MailBoxAttachmentFile
    {
        /// <summary>
        /// Only a path string is stored; no file content travels in this object.
        /// </summary>
        public string FilePath { get; set; }
    }
    public class SentMail
    {
        public int MailBoxMasterId { get; set; }
        public string Title { get; set; }
        public int AppAccessType { get; set; }

      
        /// <summary>
        /// CreateOn is a string, so ordering mail by it is textual unless the value is parsed
        /// first.
        /// </summary>
        public string CreateOn { get; set; }

        public int MailDetailId { get; set; }
        public string MailBoxDetail { get; set; }
        public int PriorityNo { get; set; }

        public int StudentId { get; set; }
        public int UserId { get; set; }
        public int IsActive { get; set; }


        public string FilePath { get; set; }
        public string MailSentTo { get; set; }
    }
    public class Inbox
    {
        public int MailBoxMasterId { get; set; }
        public string Title { get; set; }
        public int AppAccessType { get; set; }



        public string CreateOn { get; set; }
        public int MailDetailId { get; set; }
        public string MailBoxDetail { get; set; }
        public int PriorityNo { get; set; }

        public int StudentId { get; set; }
        public int UserId { get; set; }
        public int IsActive { get; set; }


        public string FilePath { get; set; }


        public string SendBy { get; set; }
    }
    /// <summary>
    /// AppAccessId is an int here, while MailBox and its rows use an AppAccessType field instead.
    /// </summary>
    public class TeacherList
    {
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string ImagePath { get; set; }
        public int AppAccessId { get; set; }
    }
}
