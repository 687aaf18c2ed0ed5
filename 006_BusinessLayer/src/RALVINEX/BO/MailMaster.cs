/*
 * Models mail messages, mail categories and per-category counts. MailMaster and
 * UserMailMessageRecord carry message fields plus sender or recipient details, and both can hold
 * AttachMentFile rows. MailMessageCategoryMaster describes a category with typed audit fields, and
 * MailMessageCount holds per-category tallies. Four response wrappers share the same shape (list,
 * code, message, count), each wrapping one of these types. The classes have no behavior, and no
 * rule links their fields.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class MailMaster
    {
        public int SchoolId { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// ParentMailId is a plain int. When it is not set, it reads as 0.
        /// </summary>
        public int ParentMailId { get; set; }
        public int UserId { get; set; }
        public string AppAccessId { get; set; }

        public int MailId { get; set; }
        public string Title { get; set; }
        public string MailSentTime { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// MailFrom and MailTo each hold a single int, while MailToIds is a string. This class does
        /// not define how several ids are separated inside MailToIds.
        /// </summary>
        public int MailFrom { get; set; }
        public int MailTo { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }

        public string MailToIds { get; set; }
        public string CreateDate { get; set; }
        public string SendBy { get; set; }
        public string FilePath { get; set; }
        /// <summary>
        /// FilePath, FilePaths and AttachMentFileList are three separate ways to carry attachments,
        /// and nothing here keeps them consistent.
        /// </summary>
        public string FilePaths { get; set; }
        public string FileType { get; set; }
        public string SendType { get; set; }
        public string IpAddress { get; set; }
        public string SenderType { get; set; }
        public int FileId { get; set; }
        public int SenderId { get; set; }
        /// <summary>
        /// IsActive is an int here and in UserMailMessageRecord but a bool in
        /// MailMessageCategoryMaster, so values need converting between the types.
        /// </summary>
        public int IsActive { get; set; }
        public string StaffName { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// CurrentClassId and SectionId are strings in this class, unlike the int class and section
        /// ids used elsewhere in this namespace.
        /// </summary>
        public string CurrentClassId { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionId { get; set; }
        public string SectionName { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// FromDate and ToDate are unparsed strings, with no ordering or format check.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBY { get; set; }

        public List<AttachMentFile> AttachMentFileList { get; set; }

    }
    /// <summary>
    /// Unlike the other mail classes, this one stores CreatedOn as a DateTime. If it is never set,
    /// it holds DateTime.MinValue.
    /// </summary>
    public class MailMessageCategoryMaster
    {
        public int Id { get; set; }
        public string CategoryName { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string TargetType { get; set; }
        public bool IsActive { get; set; }
        public bool IsVisible { get; set; }

        public DateTime CreatedOn { get; set; }
        public int CreatedBy { get; set; }

        /// <summary>
        /// UpdatedOn and UpdatedBy are nullable and can stay null, while CreatedOn and CreatedBy
        /// always hold a value, even if only the default.
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedBy { get; set; }
    }

    /// <summary>
    /// Describes one message as seen by a user. Every From field has a matching To field for name,
    /// image, mobile number and address, and the type also carries designation and staff-category
    /// details.
    /// </summary>
    public class UserMailMessageRecord
    {
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int MailId { get; set; }
        public string AppAccessId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string MailSentTime { get; set; }
        public int SenderId { get; set; }
        public string SendBy { get; set; }
        public int FileId { get; set; }
        public int MailFrom { get; set; }
        public int MailTo { get; set; }
        public string SenderType { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int ParentMailId { get; set; }
        public string MailFromName { get; set; }
        public string MailToName { get; set; }
        public string MailFromImagePath { get; set; }
        public string MailToImagePath { get; set; }
        public string CurrentClassId { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionId { get; set; }
        public string SectionName { get; set; }
        public string MailFromMobileNo { get; set; }
        public string MailToMobileNo { get; set; }
        public string MailFromAddress { get; set; }
        public string MailToAddress { get; set; }
        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
        public int StaffCategoryId { get; set; }
        public string StaffCategory { get; set; }
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public List<AttachMentFile> AttachMentFileList { get; set; }

    }
    /// <summary>
    /// TotalMail, Replied and NotReplied are independent ints. For example, 10, 6 and 4 add up only
    /// because whoever fills them makes them do so, since no check here enforces Replied +
    /// NotReplied == TotalMail.
    /// </summary>
    public class MailMessageCount
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int MailFrom { get; set; }
        public int TotalMail { get; set; }
        public int Replied { get; set; }
        public int NotReplied { get; set; }
    }
    public class ResponseMailMaster
    {
        public List<MailMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ResponseMailMasterCategory
    {
        public List<MailMessageCategoryMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ResponseMailMessageCount
    {
        public List<MailMessageCount> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class ResponseUserMailMessageRecord
    {
        public List<UserMailMessageRecord> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// An attachment row links to its message through MailId and keeps its own FileId, path and
    /// type string.
    /// </summary>
    public class AttachMentFile
    {
        public int FileId { get; set; }
        public int MailId { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
    }
}
