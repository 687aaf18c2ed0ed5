/*
 * Plain data carriers for the hostel module. Each non-response class holds the ids, names, flags
 * and counts of one kind of record, such as a bed, block, building, floor, category, gate pass,
 * dashboard tally or hostel number. Each Response class pairs a list of its matching class with a
 * string code, a message and an int RecordCount. The classes hold no logic: every member is an
 * auto-property, so ints start at 0, strings and lists at null, and nullable ids at null until a
 * caller sets them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Hostel.BO
{
    /// <summary>
    /// Carries both GenderId and the Gender text. Nothing here keeps the two in step, so a caller
    /// that changes one must set the other itself.
    /// </summary>
    public class AssignBedToStudentBO
    {
        public int BedId { get; set; }

        public int StudentId { get; set; }

        public int GenderId { get; set; }
        public string Gender { get; set; }

        public int AssignedId { get; set; }

        /// <summary>
        /// An int rather than a bool, so any value can be stored; nothing here limits it to 0 and
        /// 1.
        /// </summary>
        public int IsActive { get; set; }

        public int CreatedBy { get; set; }

        /// <summary>
        /// Held as text, so this class neither parses nor checks a date format; whoever fills it
        /// decides the format.
        /// </summary>
        public string UploadDate { get; set; }

        public string Action { get; set; }
        public int BranchId { get; set; }
    }
    /// <summary>
    /// Same four-member shape as every other Response class here. No code in this class ties
    /// RecordCount to responseObject.Count, so the two can disagree if a caller sets them
    /// separately.
    /// </summary>
    public class ResponseAssignBedToStudentBO
    {
        public List<AssignBedToStudentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Flattens a bed's location chain into one record, with an id and a name for each of building,
    /// block, floor, room and bed, plus category and assignment fields.
    /// </summary>
    public class BedMasterBO
    {
        public int BuildingId { get; set; }
        public string BuildingName { get; set; }
        public int BlockId { get; set; }
        public string BlockName { get; set; }
        public int FloorId { get; set; }
        public string FloorName { get; set; }
        public int RoomId { get; set; }
        public string RoomNo { get; set; }
        public int BedId { get; set; }
        /// <summary>
        /// BedNo is an int while RoomNo is a string, so room numbers can hold letters but bed
        /// numbers cannot.
        /// </summary>
        public int BedNo { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int AssignedId { get; set; }
        public int StudentId { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// CreatedDate and CreatedOn are both plain strings, and this class sets no relation
        /// between them.
        /// </summary>
        public string CreatedDate { get; set; }
        public string Action { get; set; }
        public string CreatedOn { get; set; }
    }
    public class ResponseBedMasterBO
    {
        public List<BedMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// BlockId is nullable here, unlike most ids in this file, so a request can leave it null
    /// rather than sending 0.
    /// </summary>
    public class BlockMasterBO
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int? BlockId { get; set; }
        public int CreatedBy { get; set; }
        public string BlockName { get; set; }
        public int IsActive { get; set; }
        public string UploadDate { get; set; }
        public string Action { get; set; }
        public string BlockCode { get; set; }
        public string BlockLocation { get; set; }
        public string BlockDescription { get; set; }

    }
    public class ResponseBlockMasterBO
    {
        public List<BlockMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class BuildingMasterBO
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// Nullable for the same reason as BlockId in BlockMasterBO: null and 0 stay
        /// distinguishable.
        /// </summary>
        public int? BuildingId { get; set; }
        public int CreatedBy { get; set; }
        public string BuildingName { get; set; }
        public int IsActive { get; set; }
        public string UploadDate { get; set; }
        public string Action { get; set; }
        public string BuildingCode { get; set; }
        public string BuildingLocation { get; set; }
        public string BuildingDescription { get; set; }
    }
    public class ResponseBuildingMasterBO
    {
        public List<BuildingMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class CategoryMasterBO
    {
        public int SchoolId { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// An int, so only whole amounts fit; a fractional amount must be rounded or cut before it
        /// is set.
        /// </summary>
        public int Amount { get; set; }
        public string Description { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public int IsActive { get; set; }
        public string UploadDate { get; set; }
        public string Action { get; set; }
    }
    public class ResponseCategoryMasterBO
    {
        public List<CategoryMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Names the parent building and block both by id and by name, next to the floor's own id and
    /// name.
    /// </summary>
    public class FloorMasterBO
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }        
        public string BuildingName { get; set; }
        public string BlockName { get; set; }
        public int BuildingId { get; set; }
        public int BlockId { get; set; }
        public int FloorId { get; set; }
        public int CreatedBy { get; set; }
        public string FloorName { get; set; }
        public int IsActive { get; set; }
        public string CreatedDate { get; set; }
        public string Action { get; set; }

    }
    public class ResponseFloorMasterBO
    {
        public List<FloorMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Describes one bed with its full location. Unlike BedMasterBO, it has no StudentId or
    /// SchoolId and carries only CategoryName, with no CategoryId.
    /// </summary>
    public class GetBedForAssignBO
    {
        public int BranchId { get; set; }
       
        public int BedId { get; set; }        
        public int AssignedId { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string Action { get; set; }
        public string BlockName { get; set; }
        public string CategoryName { get; set; }
        public int BlockId { get; set; }
        public string BuildingName { get; set; }
        public int BuildingId { get; set; }
        public string FloorName { get; set; }
        public int FloorId { get; set; }
        public string RoomNo { get; set; }
        public int RoomId { get; set; }
        public int BedNo { get; set; }
    }
    public class ResponseGetBedForAssignBO
    {
        public List<GetBedForAssignBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Combines a student's identity, class, parents and guardians with the bed location fields, so
    /// one row can show a student together with a bed.
    /// </summary>
    public class GetBedForAssignListBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string RollNo { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string StudentImage { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }

        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string AdmissionNumber { get; set; }
        public string HostelNo { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }

        public string BlockName { get; set; }
        public int BlockId { get; set; }
        public string BuildingName { get; set; }
        public int BuildingId { get; set; }
        public string FloorName { get; set; }
        public int FloorId { get; set; }
        public string RoomNo { get; set; }
        public int RoomId { get; set; }
        public int BedNo { get; set; }
        public int BedId { get; set; }
        public string MobileNo { get; set; }
        /// <summary>
        /// Image fields are plain strings, and this class does not fix what form that text takes.
        /// </summary>
        public string GuardianImage1 { get; set; }
        public string FatherImage { get; set; }
        public string MotherImage { get; set; }
        public string Guardian1Name { get; set; }
        public string Guardian2Name { get; set; }
        public string Guardian1Mobile { get; set; }
        public string Guardian2Mobile { get; set; }
        public string GuardianImage2 { get; set; }

    }
    public class ResponseGetBedForAssignListBO
    {
        public List<GetBedForAssignListBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// CreatedBy is a string here, while every other class in this file that has CreatedBy declares
    /// it as int, so values cannot be copied across without conversion.
    /// </summary>
    public class GetGatePassListBO
    {
        public string HostelName { get; set; }
        public int StaffId { get; set; }
        /// <summary>
        /// FromDate and ToDate are plain text, so this class does not check that the start comes
        /// before the end.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int BranchId { get; set; }
        public int StudentMasterID { get; set; }
        public string AppointmentStatus { get; set; }
        public string AppointmentBy { get; set; }
        public string GatePassGenerationDate { get; set; }
        public string InTime { get; set; }
        public int ClassID { get; set; }
        public int SectionID { get; set; }
        public string SectionName { get; set; }
        public string RoomNo { get; set; }
        public string BuildingName { get; set; }
        public string HostelNo { get; set; }
        public string BlockName { get; set; }
        public string StudentName { get; set; }
        public int GenderId { get; set; }
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string Gender { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string Action { get; set; }

    }
    public class ResponseGetGatePassListBO
    {
        public List<GetGatePassListBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Holds whole-number tallies for students and staff. Nothing here checks that parts such as
    /// TotalPresent, TotalAbsent, TotalLeave and TotalStudentNotMark add up to TotalStudent.
    /// </summary>
    public class HostelDashboardAttendanceBO
    {
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int TotalStudent { get; set; }
        public int TotalAbsent { get; set; }
        public int TotalPresent { get; set; }
        public int TotalLeave { get; set; }
        public int GameLeave { get; set; }
        public int TotalStudentNotMark { get; set; }
        public int TotalTeacher { get; set; }
        public int StaffTotalAbsent { get; set; }
        public int StaffTotalPresent { get; set; }
        public int StaffTotalLeave { get; set; }
        public int StaffGameLeave { get; set; }
        public int StaffSummerVacation { get; set; }
        public int StaffHoliday { get; set; }
        public int StaffNotMark { get; set; }
    }
    public class ResponseHostelDashboardAttendanceBO
    {
        public List<HostelDashboardAttendanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Mixes location ids and names with int members such as TotalBed, TotalRoom, TotalFloor and
    /// TotalVacant. No member is computed from another, so each holds whatever the filler stored.
    /// </summary>
    public class HostelRecordBO
    {
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int BuildingId { get; set; }
        public int BlockId { get; set; }
        public int RoomId { get; set; }
        public string RoomNo { get; set; }
        public int FloorId { get; set; }
        public string BuildingName { get; set; }
        /// <summary>
        /// Building, Block, Floor, Room, Bed and Student are separate ints from the matching Id
        /// fields above, and nothing here links the two sets.
        /// </summary>
        public int Building { get; set; }
        public int Block { get; set; }
        public string BlockName { get; set; }
        public int Floor { get; set; }
        public string FloorName { get; set; }
        public int Room { get; set; }
        public int Bed { get; set; }
        public int Student { get; set; }
        public int ReservedBed { get; set; }
        public int TotalBed { get; set; }
        public int TotalRoom { get; set; }
        public int TotalFloor { get; set; }
        public int TotalVacant { get; set; }
    }
    public class ResponseHostelRecordBO
    {
        public List<HostelRecordBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// The student key is named StudentMasterId here rather than StudentId as in the bed classes,
    /// so mapping code must match that spelling.
    /// </summary>
    public class HostelNoBO
    {
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public string HostelNo { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
    }
    /// <summary>
    /// RecordCount defaults to 0 and responseObject to null until a caller sets them.
    /// </summary>
    public class ResponseHostelNoBO
    {
        public List<HostelNoBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
