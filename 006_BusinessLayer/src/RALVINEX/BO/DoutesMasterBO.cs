/*
 * Models entries with replies, shares, reply files and notifications. DoutesMasterBO carries one
 * entry's scalar fields next to six lists. The other classes are the element types of those lists,
 * plus a response wrapper that carries a list of DoutesMasterBO. No class computes anything, and
 * every list stays null until it is assigned. Dates such as FromDate, ToDate and UploadDate are
 * plain strings with no format enforced here.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class DoutesMasterBO
    {
        /// <summary>
        /// The scalar fields describe one entry, and the list fields below can carry many rows. A
        /// single instance can therefore act as an input record or as a container for results.
        /// </summary>
        public int DoutesMasterId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public int BranchId { get; set; }

        public int StudentId { get; set; }
        public int TeacherId { get; set; }
        /// <summary>
        /// ActionFrom and CreateBy are plain ints with no range check, so an unset value reads as
        /// 0.
        /// </summary>
        public int ActionFrom { get; set; }
        public int CreateBy { get; set; }

        public List<DoutesMasterList> DoutesMasterList { get; set; }
        public List<DoutesReplyList> DoutesReplyList { get; set; }

        /// <summary>
        /// Each StudentTeacherIdList element pairs one StudentId with one TeacherId, and whichever
        /// side is not set stays 0.
        /// </summary>
        public List<StudentTeacherIdList> StudentTeacherIdList { get; set; }

        public List<DouteShareList> DouteShareList { get; set; }

        public List<DouteReplyFileList> DouteReplyFileList { get; set; }

        public string Action { get; set; }

        public List<StudentNotificationList1> studentNotificationList1 { get; set; }


        public string PageName { get; set; }

        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }


        /// <summary>
        /// AskOrReply is a free string here and on each DoutesReplyList row, so no type limits its
        /// allowed values.
        /// </summary>
        public string AskOrReply { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }

    }

    public class StudentTeacherIdList
    {
        public int StudentId { get; set; }
        public int TeacherId { get; set; }
    }

    public class ResponseDoutesMasterBO
    {
        public List<DoutesMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class DoutesMasterList
    {
        public int DoutesMasterId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public int BranchId { get; set; }

        /// <summary>
        /// SentBy and SentTo are display strings rather than ids. StaffId carries the numeric staff
        /// key separately.
        /// </summary>
        public string SentBy { get; set; }
        public string StudentImage { get; set; }
        public string SentTo { get; set; }
        public string UploadDate { get; set; }

        public int StaffId { get; set; }

        /// <summary>
        /// IsCanReply is a bool that defaults to false, so a row built without setting it reads as
        /// not allowing a reply.
        /// </summary>
        public bool IsCanReply { get; set; }

        public string StaffName { get; set; }
        public string DesignationName { get; set; }


    }
    /// <summary>
    /// Each reply row points back to its entry through DoutesMasterId, and FileType is free text
    /// alongside FilePath.
    /// </summary>
    public class DoutesReplyList
    {
        public int Id { get; set; }
        public int DoutesMasterId { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public string ReplyBy { get; set; }
        public string replyerImage { get; set; }
        public string UploadDate { get; set; }
        public string FileType { get; set; }

        public string AskOrReply { get; set; }

    }

    /// <summary>
    /// A share row combines person fields (SharedPersonId, SharedPersonName, FatherName) with
    /// student-style fields (AdmissionNumber, RollNo, class and section names) and a UserType
    /// string. Fields that do not apply to a given person simply stay null.
    /// </summary>
    public class DouteShareList
    {
        public int Id { get; set; }
        public int SharedPersonId { get; set; }
        public string SharedPersonName { get; set; }
        public string FatherName { get; set; }

        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }

        public string MobileNo1 { get; set; }
        public string ImagePath { get; set; }
        public string ClassName { get; set; }
        
        public string SectionName { get; set; }
        public string UserType { get; set; }
        public string UploadDate { get; set; }
    }

    /// <summary>
    /// Carries a StudentId with a Title and message template text for one notification row. It has
    /// no delivery-status fields.
    /// </summary>
    public class StudentNotificationList1
    {
        public int StudentId { get; set; }
    
        public string Title { get; set; }

       
        public string SentMessageTemplate { get; set; }
    }

    /// <summary>
    /// A reply file row holds only a description, a path and a type, with no id. It is tied to a
    /// reply only through the list that contains it.
    /// </summary>
    public class DouteReplyFileList
    {
        public string Description { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
    }
}
