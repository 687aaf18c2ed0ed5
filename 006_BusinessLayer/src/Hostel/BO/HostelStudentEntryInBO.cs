/*
 * Models hostel check-in and check-out records: who entered or left, when, the staff on duty, and
 * room location. ResponseHostelStudentEntryInBO wraps a list of them, and StudentInOutList carries
 * one student's dated status.
 */
using System.Collections.Generic;

namespace BusinessLayer.Hostel.BO
{
    public class HostelStudentEntryInBO
    {
        public int StaffId { get; set; }
        public int StudentId { get; set; }
        public string HostelName { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// EntryStatus and Date are free text, with no format or allowed values enforced here.
        /// </summary>
        public string EntryStatus { get; set; }
        public string Date { get; set; }

        /// <summary>
        /// FromDate and ToDate are strings, so any range check is done by whoever reads them.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }


        public string BuildingName { get; set; }
        public string BlockName { get; set; }
        public string RoomNo { get; set; }
        public string HostelNo { get; set; }
        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string DisplayBranchName { get; set; }
        public int RoomId { get; set; }
        public string StaffName { get; set; }
        /// <summary>
        /// StdCount is a plain integer with no link to how many records a list holds.
        /// </summary>
        public int StdCount { get; set; }
        public string MotherName { get; set; }
    }
    public class ResponseHostelStudentEntryInBO
    {
        public List<HostelStudentEntryInBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Carries only a student id, a date and a status string.
    /// </summary>
    public class StudentInOutList
    {
        public int StudentId { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
    }


    
}
