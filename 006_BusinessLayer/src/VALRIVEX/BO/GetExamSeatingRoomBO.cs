/*
 * Describes an exam seating room and a roll-number range to place in it, plus a list of existing
 * room allocations. ResponseExamSeatingRoomBO wraps these rooms with a response code, a message
 * and a record count. No member checks capacity or ranges, so those rules live outside these
 * classes.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class ExamSeatingRoomBO
    {
        public int BranchId { get; set; }
        public int Id { get; set; }
        public int RoomNo { get; set; }
        public int SeatingCapacity { get; set; }
        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string RoomName { get; set; }
        public string UploadDate { get; set; }
        public string Action { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// RollNoFrom and RollNoTo are plain ints. Nothing checks that From is not greater than To,
        /// or that the range fits SeatingCapacity: for example, 1 to 40 in a room of 30 is accepted
        /// as it is.
        /// </summary>
        public int RollNoFrom { get; set; }
        public int RollNoTo { get; set; }
        public List<ExamSeatingRoomAllocationList> ExamSeatingRoomAllocationList { get; set; }
    }
    public class ResponseExamSeatingRoomBO
    {
        public List<ExamSeatingRoomBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Holds one allocation row with room, class, section, roll range and TotalStudent.
    /// TotalStudent is stored as given and is not computed from the roll range.
    /// </summary>
    public class ExamSeatingRoomAllocationList
    {
        public int ExamSeatingRoomId { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int RoomNo { get; set; }
        public int SeatingCapacity { get; set; }
        public int TotalStudent { get; set; }
        public int RollNoFrom { get; set; }
        /// <summary>
        /// RollNoto uses a lowercase t, unlike RollNoTo on ExamSeatingRoomBO, so code copying
        /// between the two must use each spelling.
        /// </summary>
        public int RollNoto { get; set; }
        public string RoomName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
    }
}
