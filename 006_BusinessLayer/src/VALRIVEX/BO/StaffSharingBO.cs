/*
 * Carries file sharing between staff. StaffSharingBO holds one share (title, description, file
 * type, page URL and an Action string) along with lists for its files, the staff it targets, and
 * sent and received summaries. FileSentStaffList gives the per-recipient view of one sent item,
 * including its read state. ResponseStaffSharingBO wraps a list of these in the shared
 * code/message/count shape, and every list property starts as null.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    #region for StaffSharing
    public class StaffSharingBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        /// <summary>
        /// CreatedBy is a string here, while StaffId and BranchId are ints.
        /// </summary>
        public string CreatedBy { get; set; }
        public string FileTitle { get; set; }
        public string PageUrl { get; set; }
        public string FileDescription { get; set; }
        public string FileTypeName { get; set; }
        public List<FileList> FileList { get; set; }
        public List<StaffList> StaffList { get; set; }
        public List<SentFileList> SentFileList { get; set; }
        public List<RecievedFileList> RecievedFileList { get; set; }
        public List<FileSentStaffList> fileSentStaffList { get; set; }
    }

    public class ResponseStaffSharingBO
    {
        public List<StaffSharingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class FileList
    {
        public int FileId { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
    }

    /// <summary>
    /// StaffList holds only a StaffId, so a list of it amounts to a list of recipient ids, each
    /// wrapped in an object.
    /// </summary>
    public class StaffList
    {
        public int StaffId { get; set; }
    }
    
    public class SentFileList
    {
        public int Id { get; set; }
        public string FileTitle { get; set; }
        public string FileDescription { get; set; }
        public string UploadDate { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// The counts are strings, so adding ReadCount "4" and UnReadCount "2" concatenates them to
        /// "42" unless both are parsed first to give 6.
        /// </summary>
        public string FileCount { get; set; }
        public string SentToCount { get; set; }
        public string ReadCount { get; set; }
        public string UnReadCount { get; set; }
    }

    public class RecievedFileList
    {
        public int Id { get; set; }
        public string FileTitle { get; set; }
        public string FileDescription { get; set; }
        public string UploadDate { get; set; }
        public string SentBy { get; set; }
        public string FileCount { get; set; }
        /// <summary>
        /// IsRead is an int rather than a bool, and ReadDate is a separate string.
        /// </summary>
        public int IsRead { get; set; }
        public string ReadDate { get; set; }
        public int StaffId { get; set; }
    }

    public class FileSentStaffList
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string Status { get; set; }
        public string StaffName { get; set; }
        public string FatherName { get; set; }
        public string MobileNo1 { get; set; }
        public string ImagePath { get; set; }
        public int IsRead { get; set; }
        public string ReadDate { get; set; }
        public string UploadDate { get; set; }
    }
    #endregion
}
