/*
 * Plain property classes carry gate pass, appointment, hostel, purpose, event, shared lookup and
 * pass staff data between callers, with no logic or validation of their own. Most record classes
 * have a matching Response class that wraps a list of records with a code, a message and, in most
 * cases, a record count. Dates, times, images and many identifiers are held as strings, so any
 * parsing or format checking has to happen wherever these objects are filled or read. None of the
 * lists are initialised, and unset properties keep the language defaults: null, zero or false.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GATEPASS.BO
{
    /// <summary>
    /// Appointment record in which nearly every date and time (AppointmentDate, InTime, OutTime,
    /// FromDate, ToDate) is a string, so ordering or comparing them as dates means parsing first,
    /// and a bad format is not caught here.
    /// </summary>
    public class AppointmentHostel
    {
        public int Second { get; set; }
        public int AppointmentID { get; set; }
        public string AppointmentFor { get; set; }
        public string ContactPerson { get; set; }
        public string AppointmentDate { get; set; }
        /// <summary>
        /// A bool defaults to false, so an object built without this flag reads as a non-advance
        /// appointment rather than as an unknown value.
        /// </summary>
        public bool IsAdvanceAppointment { get; set; }
        public string AppointmentStatus { get; set; }
        public string AppointmentBy { get; set; }
        public string ContactNo { get; set; }
        public string EmailID { get; set; }
        public bool IsGatePassGenerated { get; set; }
        public string GatePassGenerationDate { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string StudentID { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// UpdatedBy is a long while CreatedBy further down is an int, so copying one user
        /// identifier into the other needs an explicit narrowing cast.
        /// </summary>
        public long UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
        public string StudentName { get; set; }
        public string Profession { get; set; }
        public string Address { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string PinCode { get; set; }
        public string Companion { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Image and the two ID image fields are plain strings; the class does not check whether
        /// they hold a path or encoded content.
        /// </summary>
        public string Image { get; set; }
        public string ID1Image { get; set; }
        public string ID2Image { get; set; }
        public string ID1Text { get; set; }
        public string ID2Text { get; set; }
        public string ID1Type { get; set; }
        public string ID2Type { get; set; }
        public string UserName { get; set; }
        public string Branch { get; set; }
        public string CompanyName { get; set; }
        public string ExpectedTime { get; set; }
        public string OutTimeImagePath { get; set; }
        public string MeetingOutTime { get; set; }
        public string OTP { get; set; }
        public int CreatedBy { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// IsRead is a string, unlike the bool flags above, so a null, an empty string and any
        /// other text are all possible states.
        /// </summary>
        public string IsRead { get; set; }
        public string Action { get; set; }
    }

    /// <summary>
    /// Wraps a list of appointments with a response code and message; all four members are set
    /// independently by whoever builds the response.
    /// </summary>
    public class ResponseAppointmentHostel
    {
        /// <summary>
        /// Null until assigned, so a caller must check for null before counting or iterating an
        /// unfilled response.
        /// </summary>
        public List<AppointmentHostel> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// Nothing ties this count to responseObject.Count, so for example a list of 10 entries may
        /// carry a RecordCount of 0 if the setter forgets it.
        /// </summary>
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Hostel student record with five fixed guardian name and image slots; supporting a sixth
    /// guardian means adding new properties, because there is no collection.
    /// </summary>
    public class HostelStudentGuardian
    {
        /// <summary>
        /// These two identifiers are long while BranchID, StaffID and RoomId are int and ClassID,
        /// SectionID, BuildingId and BlockId are strings, so each key must be converted by its own
        /// type.
        /// </summary>
        public long StudentGuardianID { get; set; }
        public long StudentMasterId { get; set; }
        public string HostelName { get; set; }
        public int BranchID { get; set; }
        public int StaffID { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string BuildingId { get; set; }
        public string BlockId { get; set; }
        public int RoomId { get; set; }
        public string RoomNo { get; set; }
        public string BuildingName { get; set; }
        public string HostelNo { get; set; }
        public string BlockName { get; set; }
        public string StudentName { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public string FatherName { get; set; }
        public string MobileNo { get; set; }
        public string ClassName { get; set; }
        public string Address { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// The guardian slots are filled independently, so any of Guardian1 to Guardian5 may be
        /// null even when a later slot has a value.
        /// </summary>
        public string Guardian1Name { get; set; }
        public string Guardian1Image { get; set; }
        public string Guardian2Name { get; set; }
        public string Guardian2Image { get; set; }
        public string Guardian3Name { get; set; }
        public string Guardian3Image { get; set; }
        public string Guardian4Name { get; set; }
        public string Guardian4Image { get; set; }
        public string Guardian5Name { get; set; }
        public string Guardian5Image { get; set; }
        public string Address1 { get; set; }
        public string SectionName { get; set; }
        public string BranchMobile { get; set; }
        public string DisplayBranchName { get; set; }
        public string AdmissionNumber { get; set; }
    }

    /// <summary>
    /// Unlike most wrappers in this file, this one has no RecordCount, so callers wanting a count
    /// must use responseObject.Count after a null check.
    /// </summary>
    public class ResponseHostelStudentGuardian
    {
        public List<HostelStudentGuardian> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
    }

    /// <summary>
    /// Every member is a string, including BranchId and Id, so values coming from classes that use
    /// int keys must be converted to text before they are set here.
    /// </summary>
    public class AppointmentNewBO
    {
        public string Action { get; set; }
        public string BranchId { get; set; }
        public string MobileNo { get; set; }
        public string Id { get; set; }
        public string AdmissionNumber { get; set; }
        public string UserName { get; set; }
        public string AadharNo { get; set; }
        public string FatherAadharNo { get; set; }
        public string FatherName { get; set; }
        public string FatherImage { get; set; }
        public string MotherAadharNo { get; set; }
        public string MotherName { get; set; }
        public string MotherImage { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string ImagePath { get; set; }
        public string Flag { get; set; }
        /// <summary>
        /// Guardian images here are named GuardianImage1 and GuardianImage2, whereas
        /// HostelStudentGuardian uses Guardian1Image, so mapping between the two classes has to be
        /// written field by field.
        /// </summary>
        public string Guardian1Name { get; set; }
        public string GuardianImage1 { get; set; }
        public string Guardian1Mobile { get; set; }
        public string Guardian1Relation { get; set; }
        public string Guardian2Name { get; set; }
        public string GuardianImage2 { get; set; }
        public string Guardian2Mobile { get; set; }
        public string Guardian2Relation { get; set; }
    }

    public class ResponseAppointmentNewBO
    {
        public List<AppointmentNewBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Keys here are ints while AppointmentGUID is a separate string, so an appointment can be
    /// referenced by either the numeric id or the text value.
    /// </summary>
    public class StudentInOutBo
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }

        public int AppointmentID { get; set; }
        public int StudentId { get; set; }
        public string AppointmentGUID { get; set; }
        public string AppointmentBy { get; set; }
        public string PurposeType { get; set; }

    }

    /// <summary>
    /// Response wrapper for StudentInOutBo with the same shape as the other wrappers;
    /// responseObject starts as null.
    /// </summary>
    public class ResponseStudentInOut
    {
        public List<StudentInOutBo> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /********************************************************SETTING******************************************************************/
    public class PurposeBO
    {
        /// <summary>
        /// Holds one purpose entry plus an optional list of entries; the scalar fields and the list
        /// are independent and either may be left unset.
        /// </summary>
        public string Action { get; set; }
        public int PurposeId { get; set; }
        public string Purpose { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string PurposeType { get; set; }
        /// <summary>
        /// The property has the same name as its element type PurposeList; it is null by default,
        /// so reading it requires a null check.
        /// </summary>
        public List<PurposeList> PurposeList { get; set; }
    }

    public class ResponsePurpose
    {
        public List<PurposeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Reduced purpose entry without Action or CreatedBy, used as the element type of
    /// PurposeBO.PurposeList.
    /// </summary>
    public class PurposeList
    {
        public int PurposeId { get; set; }
        public string Purpose { get; set; }
        public int BranchId { get; set; }
        public string PurposeType { get; set; }
    }
    /// <summary>
    /// Same layout as PurposeBO without a PurposeType field, pairing a single entry with a list of
    /// AppointmentWithList entries.
    /// </summary>
    public class AppointmentWithBO
    {
        public string Action { get; set; }
        public int AppointmentWithId { get; set; }
        public string AppointmentWith { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Null until assigned, like the other nested lists in this file.
        /// </summary>
        public List<AppointmentWithList> AppointmentWithList { get; set; }
    }

    public class ResponseAppointmentWith
    {
        public List<AppointmentWithBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Element type for AppointmentWithBO.AppointmentWithList, holding only the id, text and
    /// branch.
    /// </summary>
    public class AppointmentWithList
    {
        public int AppointmentWithId { get; set; }
        public string AppointmentWith { get; set; }
        public int BranchId { get; set; }
    }
    /// <summary>
    /// Event attendance record sharing most of its fields with EventRegistrationBO; there is no
    /// common base type, so copying between them must be done property by property.
    /// </summary>
    public class EventAttendanceBO
    {
        /// <summary>
        /// Id is the only numeric field; BranchId, EventId, CreatedBy and IsActive are strings
        /// here, so numeric checks need parsing.
        /// </summary>
        public int Id { get; set; }
        public string BranchId { get; set; }
        public string UniqueId { get; set; }
        public string EventId { get; set; }
        /// <summary>
        /// Entry and exit date-times are strings, so working out a duration requires parsing both,
        /// and a null or blank OutDateTime has to be handled separately.
        /// </summary>
        public string EnterDateTime { get; set; }
        public string OutDateTime { get; set; }
        public string CreatedBy { get; set; }
        public string IsActive { get; set; }
        public string UploadDate { get; set; }
        public string Action { get; set; }
        public string TimeStamp { get; set; }
        public string DistrictNumber { get; set; }
        public string InnerWheelName { get; set; }
        public string PostHeldPast { get; set; }
        public string PostHeldPresent { get; set; }
        public string InnerWheelClubName { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string WhtsappNumber { get; set; }
        public string MobileNo { get; set; }
        public string ModeofTravel { get; set; }
        public string DateOfArrival { get; set; }
        public string ArrivalTime { get; set; }
        public string DateOfDeparture { get; set; }
        public string DepartureTime { get; set; }
        public string InCaseOfMedicalEmergency { get; set; }
        public string MedicalInsurance { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
    }

    public class ResponseEventAttendanceBO
    {
        public List<EventAttendanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Registration counterpart of EventAttendanceBO; it has VisitorName and FatherName instead of
    /// Id, EnterDateTime and OutDateTime.
    /// </summary>
    public class EventRegistrationBO
    {
        public string BranchId { get; set; }
        public string UniqueId { get; set; }
        public string EventId { get; set; }
        public string VisitorName { get; set; }
        public string FatherName { get; set; }
        public string CreatedBy { get; set; }
        public string IsActive { get; set; }
        public string UploadDate { get; set; }
        public string Action { get; set; }
        public string TimeStamp { get; set; }
        public string DistrictNumber { get; set; }
        public string InnerWheelName { get; set; }
        public string PostHeldPast { get; set; }
        public string PostHeldPresent { get; set; }
        public string InnerWheelClubName { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string WhtsappNumber { get; set; }
        public string MobileNo { get; set; }
        public string ModeofTravel { get; set; }
        public string DateOfArrival { get; set; }
        public string ArrivalTime { get; set; }
        public string DateOfDeparture { get; set; }
        public string DepartureTime { get; set; }
        public string InCaseOfMedicalEmergency { get; set; }
        public string MedicalInsurance { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
    }
    /// <summary>
    /// Response wrapper for registrations; responseObject is null until set.
    /// </summary>
    public class ResponseEventRegistrationBO
    {
        public List<EventRegistrationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Shared bag of lookup, paging, user and master-value fields; a given caller typically fills
    /// only the members it needs and leaves the rest at their defaults.
    /// </summary>
    public class Common
    {
        public int CompanyID { get; set; }
        public int BranchId { get; set; }
        public int InsertedUserID { get; set; }
        public string InsertedDateTime { get; set; }
        public string Key { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public string HaveStudy { get; set; }
        /// <summary>
        /// PageIndex and PageSize default to 0 and nothing here rejects zero or negative values, so
        /// any paging arithmetic must guard against them.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SearchText { get; set; }
        public int StatusID { get; set; }
        public string Pincode { get; set; }
        public string StatusName { get; set; }
        public string RemarkCommon { get; set; }
        public string Action { get; set; }
        public string Path { get; set; }
        public int CommonId { get; set; }
        public int DataCount { get; set; }
        public string ShortDateFormat { get; set; }
        public string LongDateFormat { get; set; }
        public int AppAccessID { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string UserType { get; set; }
        public int UserTypeID { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, so a date range built from this class carries no
        /// guarantee that FromDate comes before ToDate.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int StageId { get; set; }
        public string AppAccessDisplayName { get; set; }
        public int DocID { get; set; }
        public int BRID { get; set; }
        public string CompanyCode { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public string MobileNo { get; set; }
        public int CommonMasterId { get; set; }
        public string CommonMasterCode { get; set; }
        public int CommonMasterValueId { get; set; }
        public string CommonMasterValueCode { get; set; }
        public string CommonMasterValueName { get; set; }
    }

    public class ResponseCommon
    {
        public List<Common> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Pass staff record that pairs many text values with numeric ids (Gender with GenderId, State
    /// with StateId, CityId at the end); the two halves of each pair are set independently and can
    /// disagree.
    /// </summary>
    public class PassStaff
    {
        public int PassStaffId { get; set; }
        public string PassStaffName { get; set; }
        public string PassStaffCode { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public string Country { get; set; }
        public int CountryId { get; set; } 
        public string State { get; set; } 
        public int StateId { get; set; } 
        public string City { get; set; } 
        public string JoiningDate { get; set; }
        public string PanNo { get; set; }
        public string AadharNo { get; set; }
        public string OtherDocumentName { get; set; } 
        public string OtherDocPath { get; set; } 
        /// <summary>
        /// These ids sit beside the matching number and path strings for each document; nothing
        /// keeps an id, its number and its path in step.
        /// </summary>
        public int AadharNoId { get; set; }
        public int OtherDocumentId { get; set; }
        public int PanNoId { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ProfilePic { get; set; }
        public string AadharPath { get; set; }
        public string PanPath { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// IsActive and HaveAppacces are ints rather than bools, so any non-zero value is possible
        /// and each reader decides how to interpret it.
        /// </summary>
        public int IsActive { get; set; }
        public int HaveAppacces { get; set; }
        public string EmergencyMobileNo { get; set; }
        public int StaffCategoryId { get; set; }
        public string StaffCategory { get; set; }
        public int PeriodId { get; set; }
        public string PeriodName { get; set; }
        public int CityId { get; set; }
    }

    /// <summary>
    /// Response wrapper for pass staff lists with a separately set RecordCount.
    /// </summary>
    public class ResponsePassStaff
    {
        public List<PassStaff> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
