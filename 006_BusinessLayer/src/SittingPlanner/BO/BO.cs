/*
 * Plain data classes for the sitting planner: request objects whose fields feed stored-procedure
 * parameters, and response wrappers that return results. Each request class also carries one or
 * more string fields that the API classes fill with result tables serialized as JSON. Each
 * Response class pairs a list of these objects with a code, a message and a record count. The
 * nested list classes describe rows sent as table parameters or sitting-plan entries.
 */
using BusinessLayer.SittingPlanner.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.SittingPlanner.BO
{
    /// <summary>
    /// Serves as both the bench request and the response element. AddDeleteUpdateGetBench and
    /// AssignBenchToStudent each read a different subset of its fields.
    /// </summary>
    public class BenchMasterBO
    {
        public string Action { get; set; }
        public int RoomMasterId { get; set; }
        public int BenchMasterId { get; set; }
        public int FloorMasterId { get; set; }
        public int BuildingMasterId { get; set; }
        public int StudentPerDesk { get; set; }
        public string Bench { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int UpdatedBy { get; set; }
        /// <summary>
        /// BenchMaster never sends this property; the procedure receives the value of GetIPAddress
        /// instead.
        /// </summary>
        public string IpAddress { get; set; }
        /// <summary>
        /// Filled only in responses, holding table 0 of the procedure result as a JSON string.
        /// </summary>
        public string BenchJSONData { get; set; }
        /// <summary>
        /// Filled only when AddDeleteUpdateGetBench gets two or more tables back; otherwise it is
        /// an empty string or unset.
        /// </summary>
        public string RoomFilledJSONData { get; set; }
        public string Time { get; set; }
        public int Gap { get; set; }
        public int Shift { get; set; }
        public int OrderBy { get; set; }
        public int SittingStructure { get; set; }
        /// <summary>
        /// Sent to both procedures as a string; no date parsing happens in C#.
        /// </summary>
        public string Date { get; set; }
        public List<BenchMasterList> BenchMasterList { get; set; }
        public List<AssignBenchToStudentList> AssignBenchToStudentList { get; set; }
    }
    /// <summary>
    /// One row of the bench table parameter. It is sent as columns RoomMasterID, Bench,
    /// StudentPerDesk and Rows, in that order.
    /// </summary>
    public class BenchMasterList
    {
        public int RoomMasterId { get; set; }
        public int StudentPerDesk { get; set; }
        public string Bench { get; set; }
        public int Rows { get; set; }
    }
    /// <summary>
    /// One assignment row. StudentPerDesk is sent in the StudentPerDeskCapacity column, and the API
    /// adds a Rowno column counting from 1.
    /// </summary>
    public class AssignBenchToStudentList
    {
        public int StudentPerDesk { get; set; }
        public int RoomId { get; set; }
        public int StudentId { get; set; }
        public int BenchAssignToStudentId { get; set; }
    }
    /// <summary>
    /// Response for both bench methods. After an exception responseObject is null and responseCode
    /// is "0".
    /// </summary>
    public class ResponseBenchMasterBO
    {
        public List<BenchMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// Row count of result table 0, or 0 when there is no table or the call failed.
        /// </summary>
        public int RecordCount { get; set; }
    }
}
namespace BusinessLayer.SittingPlanner.BO
{
    /// <summary>
    /// Building request and response element; all fields except the JSON field are sent for every
    /// Action.
    /// </summary>
    public class BuildingMasterBO
    {
        public string Action { get; set; }
        public int BuildingMasterId { get; set; }
        public int Quantity { get; set; }
        public string BulidingName { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int UpdatedBy { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// Filled in the response with table 0 as JSON, or an empty string when no table came back.
        /// </summary>
        public string BuildingJSONData { get; set; }
    }
    public class ResponseBuildingMasterBO
    {
        public List<BuildingMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
namespace BusinessLayer.SittingPlanner.BO
{
    /// <summary>
    /// Floor request and response element; BuildingMasterId ties the floor to a building.
    /// </summary>
    public class FloorMasterBO
    {
        public string Action { get; set; }
        public int BuildingMasterId { get; set; }
        public int FloorMasterId { get; set; }
        public int Quantity { get; set; }
        public string FloorName { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int UpdatedBy { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// Filled in the response with table 0 as JSON, or an empty string when the procedure
        /// returned no table.
        /// </summary>
        public string FloorJSONData { get; set; }
    }
    public class ResponseFloorMasterBO
    {
        public List<FloorMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
namespace BusinessLayer.SittingPlanner.BO
{
    /// <summary>
    /// Request for the data needed to plan a sitting, filtered by date, shift, branch, building and
    /// floor. It has three JSON string fields for returned data.
    /// </summary>
    public class RequiredDataBO
    {
        public string Action { get; set; }
        public string Date { get; set; }
        public int Shift { get; set; }
        public int BranchId { get; set; }
        public int BuildingMasterId { get; set; }
        public int FloorMasterId { get; set; }
        public string RequiredJSONData { get; set; }
        public string StudentJSONData { get; set; }
        public string RollNoJSONData { get; set; }
        /// <summary>
        /// Each entry pairs a class id with a section id.
        /// </summary>
        public List<ClassandSectionList> ClassandSectionList { get; set; }
    }
    public class ClassandSectionList
    {
        public int ClassId { get; set; }
        public int SectionId { get; set; }
    }
    public class ResponseRequiredDataBO
    {
        public List<RequiredDataBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
namespace BusinessLayer.SittingPlanner.BO
{
    /// <summary>
    /// Room request and response element. FromDate and ToDate are strings, and SittingPlanner holds
    /// the nested plan per room.
    /// </summary>
    public class RoomMasterBO
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string Action { get; set; }
        public int Quantity { get; set; }
        public int RoomMasterId { get; set; }
        public int FloorMasterId { get; set; }
        public int BuildingMasterId { get; set; }
        public string Date { get; set; }
        public string RoomName { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int Shift { get; set; }
        public int UpdatedBy { get; set; }
        public string IpAddress { get; set; }
        public string FloorName { get; set; }
        public string BuildingName { get; set; }
        public string RoomJSONData { get; set; }
        /// <summary>
        /// One entry per room, each with its own list of seated students.
        /// </summary>
        public List<SittingPlanner> SittingPlanner { get; set; }
    }
    /// <summary>
    /// One room with its building, floor and school names, plus the students placed in it.
    /// </summary>
    public class SittingPlanner
    {
        public string BuildingName { get; set; }
        public int RoomMasterId { get; set; }
        public int FloorMasterId { get; set; }
        public int BuildingMasterId { get; set; }
        public string RoomName { get; set; }
        public string FloorName { get; set; }
        public string SchoolName { get; set; }
        public List<SittingPlannerList> SittingPlannerList { get; set; }
    }
    /// <summary>
    /// One student's seat in a plan, carrying class, section, roll number, room, bench row and the
    /// placement settings used.
    /// </summary>
    public class SittingPlannerList
    {
        public string Date { get; set; }
        public string SectionName { get; set; }
        public string ClassMasterName { get; set; }
        public string StudentName { get; set; }
        public string RoomName { get; set; }
        public string FloorName { get; set; }
        public string BuildingName { get; set; }
        public int BenchAssignToStudentId { get; set; }
        public int Rows { get; set; }
        public int RollNo { get; set; }
        public string ToFromRollNo { get; set; }
        public int CurrentClassId { get; set; }
        public int SectionId { get; set; }
        public int RoomId { get; set; }
        public int FloorId { get; set; }
        public int BuildingId { get; set; }
        public int SittingStructure { get; set; }
        public int FloGaporId { get; set; }
        public int Shift { get; set; }
        public int OrderBy { get; set; }
        public int StudentPerDeskCapacity { get; set; }
        public int Bench { get; set; }
    }
    public class ResponseRoomMasterBO
    {
        public List<RoomMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
