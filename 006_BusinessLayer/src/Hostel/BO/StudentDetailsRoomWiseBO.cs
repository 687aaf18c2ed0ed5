/*
 * Describes one student placed in a hostel room, with class, admission, parent and contact details
 * and full building-to-bed location. ResponseStudentDetailsRoomWiseBO returns a list of them with
 * code, message and record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Hostel.BO
{
    public class StudentDetailsRoomWiseBO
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
        /// BedNo is numeric while RoomNo and HostelNo are text.
        /// </summary>
        public int BedNo { get; set; }
        public int BedId { get; set; }
        public string MobileNo { get; set; }
        /// <summary>
        /// ImagePath is stored as a plain string, and nothing here checks that it exists.
        /// </summary>
        public string ImagePath { get; set; }
    }
    public class ResponseStudentDetailsRoomWiseBO
    {
        public List<StudentDetailsRoomWiseBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
