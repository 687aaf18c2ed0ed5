/*
 * Plain data holders with only auto-properties and no logic, so every field holds exactly what a
 * caller assigns. Fields never assigned keep the language defaults: null for strings and lists, 0
 * for numbers and false for bools. A few types nest others: ClickCountOfAdDTO carries
 * ClickCountDetail rows, and StaffAttendanceStatusBO and StudentProfileDTO carry lists. Dates and
 * most identifiers are kept as strings, so any parsing or format checking happens wherever the
 * values are read.
 */
using System.Collections.Generic;

namespace BusinessLayer.Advertisements.BO
{
    /// <summary>
    /// WalkInDate is a string, not a DateTime, so comparing or ordering jobs by date needs parsing
    /// first. IsActive is a bool here, while HashTagDTO uses an int for the same name.
    /// </summary>
    public class PlacementJobs
    {
        public string AppAccessId { get; set; }
        public int BranchId { get; set; }
        public string Description { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Images is a single string rather than a collection, and nothing in this type splits or
        /// joins it.
        /// </summary>
        public string Images { get; set; }
        public bool IsActive { get; set; }
        public string Location { get; set; }
        public string Qualification { get; set; }
        public string Title { get; set; }
        public string WalkInDate { get; set; }
    }
    /// <summary>
    /// Status and Type are free strings with no enum, so any value is accepted. UploadDate is text
    /// too, so sorting on it compares characters: "10/01" sorts before "9/30".
    /// </summary>
    public class LostAndFoundList
    {
        public string Description { get; set; }
        public int Id { get; set; }
        public string Images { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
        public string Type { get; set; }
        public string UploadBy { get; set; }
        public string UploadDate { get; set; }
    }
    /// <summary>
    /// IsAssign defaults to false, so a row built without setting it reads as not assigned.
    /// </summary>
    public class StudentVerificationFieldsList
    {
        public string DisplayName { get; set; }
        public int Id { get; set; }
        public bool IsAssign { get; set; }
        public string Name { get; set; }
    }
    /// <summary>
    /// BranchId and BranchName are strings while Id, AdvId, AppId and CreatedBy are ints, so a
    /// numeric branch must be turned into text before it is assigned. Action is a plain string that
    /// this class never checks.
    /// </summary>
    public class AdMasterBO
    {
        public string Action { get; set; }
        public int AdvId { get; set; }
        public int AppId { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// FromDate and ToDate are unparsed strings, and nothing here requires FromDate to fall
        /// before ToDate.
        /// </summary>
        public string FromDate { get; set; }
        public int Id { get; set; }
        public string Image { get; set; }
        public string Status { get; set; }
        public string Title { get; set; }
        public string ToDate { get; set; }
        public string Url { get; set; }
    }
    /// <summary>
    /// Amounts are ints, so only whole units fit and a fractional value must be rounded before
    /// assignment. BalanceAmt is stored on its own and is not computed from PaidAmt, so nothing
    /// keeps the two consistent.
    /// </summary>
    public class FeeBalanceAppList
    {
        public string AdmissionNumber { get; set; }
        public int BalanceAmt { get; set; }
        public string Class { get; set; }
        public string FatherName { get; set; }
        public string MobileNo { get; set; }
        public int PaidAmt { get; set; }
        public string Section { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
    }
    /// <summary>
    /// Identity numbers and measurements such as Height, Weight, DOB and Pincode are strings, so
    /// leading zeros survive and no numeric range is checked. StudentId is the only int.
    /// </summary>
    public class StudentListForVerify
    {
        public string AadharNumber { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ApaarID { get; set; }
        public string BloodGroup { get; set; }
        public string DOB { get; set; }
        public string EmailId { get; set; }
        public string FamilyIdNo { get; set; }
        public string FatherAadharNo { get; set; }
        public string FatherName { get; set; }
        public string Height { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string MotherAadharNo { get; set; }
        public string MotherName { get; set; }
        public string PermanentEducationNum { get; set; }
        public string Pincode { get; set; }
        public string SRNNo { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string Weight { get; set; }
    }
    /// <summary>
    /// As in StudentListForVerify, every field is a string except StaffId, so nothing here
    /// validates number formats.
    /// </summary>
    public class StaffListForVerify
    {
        public string AadharNo { get; set; }
        public string AddressLine1 { get; set; }
        public string BloodGroup { get; set; }
        public string DOB { get; set; }
        public string EmailId { get; set; }
        public string EmergencyMobileNo { get; set; }
        public string FatherName { get; set; }
        public string HusbandName { get; set; }
        public string MobileNo1 { get; set; }
        public string MotherName { get; set; }
        public string PanNo { get; set; }
        public string Qualification { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
    }
    /// <summary>
    /// ClickCountdetails stays null until a list is assigned, so adding rows to a fresh instance
    /// throws NullReferenceException. AdClickCount and UrlClickCount are separate fields and are
    /// not summed from the detail rows.
    /// </summary>
    public class ClickCountOfAdDTO
    {
        public string Action { get; set; }
        public int AdClickCount { get; set; }
        public int AdId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public List<ClickCountDetail> ClickCountdetails { get; set; }
        public string EndDate { get; set; }
        public int Id { get; set; }
        public string ImagePath { get; set; }
        public string StartDate { get; set; }
        public string Title { get; set; }
        public int UrlClickCount { get; set; }
    }
    /// <summary>
    /// AdmissionNo and ReceiptNo are ints here, unlike the string AdmissionNumber in
    /// FeeBalanceAppList, so values with letters or leading zeros cannot be held.
    /// </summary>
    public class ConcessionDetailBO
    {
        public int AdmissionNo { get; set; }
        public int BranchId { get; set; }
        public string Class { get; set; }
        public int ConcessionAmount { get; set; }
        public int ReceiptNo { get; set; }
        public string Section { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
    }
    /// <summary>
    /// IsActive is an int rather than a bool. CreatedBy is a string here, while AdMasterBO declares
    /// CreatedBy as an int.
    /// </summary>
    public class HashTagDTO
    {
        public string Action { get; set; }
        public string AppName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string CreatedBy { get; set; }
        public int Id { get; set; }
        public int IsActive { get; set; }
        public int SchoolId { get; set; }
        public string Tag { get; set; }
    }
    /// <summary>
    /// Holds two icon and URL pairs, MenuIcon/MenuURL and MenuAppIcon/MenuAppURL, which are set
    /// independently of each other.
    /// </summary>
    public class ParentsAppActiveMenu
    {
        public int AppAccessTypeId { get; set; }
        public int CategoryId { get; set; }
        public string MenuAppIcon { get; set; }
        public string MenuAppURL { get; set; }
        public string MenuIcon { get; set; }
        public int MenuId { get; set; }
        public string MenuName { get; set; }
        public string MenuURL { get; set; }
        public int SchoolId { get; set; }
    }
    /// <summary>
    /// Both lists are null by default and must be assigned before rows can be added.
    /// </summary>
    public class StaffAttendanceStatusBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string FromDate { get; set; }
        public List<StaffAttendanceCountList> StaffAttendanceCountList { get; set; }
        public List<StaffAttendanceStatusList> StaffAttendanceStatusList { get; set; }
        public int StaffId { get; set; }
        public string ToDate { get; set; }
    }
    /// <summary>
    /// StudentId is a string here, unlike the int StudentId elsewhere. IsChangeImage is a separate
    /// flag, so setting StudentImage alone does not mark the image as changed.
    /// </summary>
    public class StudentProfileDTO
    {
        public string Action { get; set; }
        public bool IsChangeImage { get; set; }
        public int SchoolId { get; set; }
        public string StudentId { get; set; }
        public string StudentImage { get; set; }
        public string StudentName { get; set; }
        public List<StudentProfileFieldsList> studentProfileFieldsList { get; set; }
    }
    /// <summary>
    /// A flat record that joins student, branch and session fields in one object. The three CBSE
    /// roll numbers are separate strings and are not derived from one another.
    /// </summary>
    public class StudentListForCertificates
    {
        public string AadharNumber { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AdmissionNumber { get; set; }
        public string AffiliationNo { get; set; }
        public string ApaarId { get; set; }
        public string BranchAddress1 { get; set; }
        public string BranchAddress2 { get; set; }
        public string BranchEmail { get; set; }
        public int BranchId { get; set; }
        public string BranchLogo { get; set; }
        public string BranchName { get; set; }
        public string BranchPhoneNo1 { get; set; }
        public string BranchPhoneNo2 { get; set; }
        public string CBSERollNo { get; set; }
        public string CBSERollNoX { get; set; }
        public string CBSERollNoXII { get; set; }
        public string Class { get; set; }
        public string DOB { get; set; }
        public string Date { get; set; }
        public string FatherName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string MotherName { get; set; }
        public string PermanentEducationNum { get; set; }
        public string RollNo { get; set; }
        public string SchoolCode { get; set; }
        public string Section { get; set; }
        public string Session { get; set; }
        public int StudentId { get; set; }
        public string StudentImage { get; set; }
        public string StudentName { get; set; }
    }
    /// <summary>
    /// IsSuccess and Status are independent fields, so code reading them must not assume they
    /// agree. UserId is a long, unlike the int ids elsewhere, and RawResponse keeps the reply as
    /// unparsed text.
    /// </summary>
    public class WhatsAppSendResult
    {
        public bool IsSuccess { get; set; }
        public string MobileNo { get; set; }
        public string Status { get; set; }
        public long UserId { get; set; }
        public string Message { get; set; }
        public string RawResponse { get; set; }
    }
    /// <summary>
    /// Each instance holds one subject's exam slot for a student. Its times and dates are strings,
    /// so ordering slots needs parsing.
    /// </summary>
    public class StudentDetailsLists
    {
        public string EndTime { get; set; }
        public string ExamDate { get; set; }
        public string ExamDay { get; set; }
        public string StartTime { get; set; }
        public int StudentId { get; set; }
        public string Subject { get; set; }
        public string SubjectCode { get; set; }
    }
    public class ClickCountDetail
    {
        public int AdClickCount { get; set; }
        public int AdId { get; set; }
        public int AppAccessId { get; set; }
        public string EndDate { get; set; }
        public int Id { get; set; }
        public string ImagePath { get; set; }
        public string StartDate { get; set; }
        public string Title { get; set; }
        public int UrlClickCount { get; set; }
        public string UserName { get; set; }
    }
    /// <summary>
    /// Only three template variables fit, so a template needing more would need new properties. To
    /// is a plain string with no format check.
    /// </summary>
    public class MessageRequest
    {
        public string To { get; set; }
        public string Variable1 { get; set; }
        public string Variable2 { get; set; }
        public string Variable3 { get; set; }
        public string WhatsappTemplateId { get; set; }
    }
    /// <summary>
    /// Carries only an action and the branch, class and section ids, each of which is 0 when not
    /// set.
    /// </summary>
    public class StudentUpdateBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
    }
    /// <summary>
    /// Unset ids read as 0, which cannot be told apart from an explicit 0.
    /// </summary>
    public class StudentListForCertificatesBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
    }
    /// <summary>
    /// An action plus branch and staff ids, with no other fields.
    /// </summary>
    public class MeetingAgendaListForAppBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
    }
}
