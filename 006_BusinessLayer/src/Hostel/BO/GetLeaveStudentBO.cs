/*
 * Carries one hostel student's leave record, with student, class, parent, contact and bed-location
 * details, plus the request fields Action, BranchId, IpAddress and CreatedBy.
 * ResponseGetLeaveStudentBO wraps a list of them with code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Hostel.BO
{
    public class GetLeaveStudentBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string AdmissionNumber { get; set; }
        public string HostelNo { get; set; }
        public string FatherName { get; set; }
        public string BlockName { get; set; }
        public int BlockId { get; set; }
        public string BuildingName { get; set; }
        public int BuildingId { get; set; }
        public string FloorName { get; set; }
        public int FloorId { get; set; }
        public string RoomNo { get; set; }
        public int RoomId { get; set; }
        /// <summary>
        /// BedNo is numeric here, while RoomNo is text.
        /// </summary>
        public int BedNo { get; set; }
        /// <summary>
        /// LeftDate is held as a string, so its format is whatever the producer writes.
        /// </summary>
        public string LeftDate { get; set; }
        public int BedId { get; set; }
        public string MobileNo { get; set; }
        public string IpAddress { get; set; }
        public int CreatedBy { get; set; }
    }
    public class ResponseGetLeaveStudentBO
    {
        /// <summary>
        /// The list of leave records returned to the caller.
        /// </summary>
        public List<GetLeaveStudentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
