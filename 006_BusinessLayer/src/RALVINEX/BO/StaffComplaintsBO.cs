/*
 * Data holders for staff complaints and their replies. StaffComplaintsBO carries a complaint's own
 * fields, routing identifiers, page and date-range strings, and lists of complaints, replies,
 * reply files and staff notifications. ResponseStaffComplaintsBO wraps a list of them with a code,
 * message and record count. Replies link to a complaint through ComplaintId, which appears on
 * StaffComplaintsBO, StaffComplaintsList and ComplaintsReplyList.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class StaffComplaintsBO
    {
        public int ComplaintId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public int AuthorizeUserId { get; set; }
        public int ActionFrom { get; set; }
        public int CreateBy { get; set; }
        public List<StaffComplaintsList> StaffComplaintsList { get; set; }
        public List<ComplaintsReplyList> ComplaintsReplyList { get; set; }
        public List<ComplaintsReplyFileList> ComplaintsReplyFileList { get; set; }
        public string Action { get; set; }
        public List<StaffNotificationList> staffNotificationList { get; set; }
        public string PageName { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        /// <summary>
        /// AskOrReply also exists on each ComplaintsReplyList entry, so the request and its reply
        /// rows can carry the same string field.
        /// </summary>
        public string AskOrReply { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, so range parsing and validation happen wherever they
        /// are consumed.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }

    }
    public class ResponseStaffComplaintsBO
    {
        public List<StaffComplaintsBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StaffComplaintsList
    {
        public int ComplaintId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public int BranchId { get; set; }
        public string SentBy { get; set; }
        public string StaffImage { get; set; }
        public string SentTo { get; set; }
        public string UploadDate { get; set; }
        public int AuthorizeUserId { get; set; }
        public string AuthorizeUserName { get; set; }
        public string AuthorizeUserDesignation { get; set; }
    }
    public class ComplaintsReplyList
    {
        public int Id { get; set; }
        public int ComplaintId { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public string ReplyBy { get; set; }
        public string replyerImage { get; set; }
        public string UploadDate { get; set; }
        public string FileType { get; set; }
        public string AskOrReply { get; set; }
    }
    /// <summary>
    /// ComplaintsReplyFileList has no ComplaintId or reply Id, so its entries relate to a complaint
    /// only through the StaffComplaintsBO that holds them.
    /// </summary>
    public class ComplaintsReplyFileList
    {
        public string Description { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
    }
    public class StaffNotificationList
    {
        public int StaffId { get; set; }
        public string Title { get; set; }
        public string SentMessageTemplate { get; set; }
    }
}
