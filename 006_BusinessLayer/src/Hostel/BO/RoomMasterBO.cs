/*
 * Holds a hostel room with its building, block and floor ids and names, plus the request fields
 * Action, BranchId and CreatedBy. ResponseRoomMasterBO wraps a list of rooms with code, message
 * and record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Hostel.BO
{
    public class RoomMasterBO
    {
        /// <summary>
        /// JsonData is a raw string, and nothing here parses or validates it.
        /// </summary>
        public string JsonData { get; set; }
        public int SchoolId { get; set; }
        public int RoomId { get; set; }
        public int BuildingId { get; set; }
        public string BuildingName { get; set; }
        public int BlockId { get; set; }
        public string BlockName { get; set; }
        public int FloorId { get; set; }
        public string FloorName { get; set; }
        public int CreatedBy { get; set; }
        public string RoomNo { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// CreatedDate is kept as text.
        /// </summary>
        public string CreatedDate { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }

    }
    public class ResponseRoomMasterBO
    {
        public List<RoomMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
