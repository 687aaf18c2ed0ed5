/*
 * Plain data classes for the gate pass area with no logic or validation of their own. Appointment
 * is the central record: visitor, student, out-pass and audit fields sit as flat properties beside
 * child lists of the other classes here, so one object can carry a single appointment or a whole
 * listing with its dashboard counts. Each Response class wraps a list of one record type together
 * with a responseCode and responseMessage string. Dates and times are held as strings throughout,
 * so no format is enforced at this level and producer and consumer must agree on one. Several
 * classes repeat a field name with a different type, which matters whenever values are copied
 * between them.
 */
using dal;
using System;
using System.Collections.Generic;
using static System.Configuration.ConfigurationManager;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.RALVINEX.API;
using System.Web;
using BusinessLayer.Reportcard.BO;
using BusinessLayer.Reportcard.API;
using System.Dynamic;
using System.Web.Configuration;

namespace BusinessLayer.GATEPASS.BO
{
    /// <summary>
    /// Appointment has no constructor, so every string and every child list starts out null and
    /// every int, long and bool starts at its default. Code that reads StaffAppointment,
    /// GatePassAppointment or any other list here must check for null before iterating.
    /// </summary>
    public class Appointment
    {
        public string InTimeStr { get; set; }
        public string OutPassBusNo { get; set; }
        /// <summary>
        /// dtasstring is a plain string like the fields around it, and nothing in this class reads,
        /// parses or fills it.
        /// </summary>
        public string dtasstring { get; set; }
        /// <summary>
        /// updatedOn and UpdatedOn are two separate string properties, and so are status and
        /// Status. A value written through one name is not seen through the other.
        /// </summary>
        public string updatedOn { get; set; }
        /// <summary>
        /// Studentid (int) and StudentID (string, further down) differ only in case and type. C#
        /// keeps them as separate members, so setting one leaves the other at its default.
        /// </summary>
        public int Studentid { get; set; }
        /// <summary>
        /// FeeAmount is an int, so it holds whole values only. A fractional amount has to be
        /// rounded before it is stored here.
        /// </summary>
        public int FeeAmount { get; set; }
        public String status { get; set; }
        public string StudentInBy { get; set; }
        public string StudentOutBy { get; set; }
        public string Session { get; set; }
        /// <summary>
        /// Email and EmailID are separate strings. This class does not copy one into the other.
        /// </summary>
        public string Email { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// VIPID and BlackListID default to 0 and are not tied to the isVip or isBlackListed flags.
        /// A caller that sets a flag must also set the matching ID.
        /// </summary>
        public int VIPID { get; set; }
        public int BlackListID { get; set; }
        public int SchoolId { get; set; }
        public int PurposeId { get; set; }
        public string Purpose { get; set; }
        public string Classname { get; set; }
        public string SectionName { get; set; }
        public string AddressLine { get; set; }
        /// <summary>
        /// isVip is an int, not a bool like IsAdvanceAppointment and the other Is flags. The values
        /// it may take are decided by whatever code fills it, not by this type.
        /// </summary>
        public int isVip { get; set; }
        public int AppointmentWithId { get; set; }
        public string AppointmentWith { get; set; }
        public string VisitorType { get; set; }
        public string Relation { get; set; }
        /// <summary>
        /// isBlackListed is an int for the same reason as isVip, so a test such as == 1 and a test
        /// for nonzero can disagree if other values are stored.
        /// </summary>
        public int isBlackListed { get; set; }
        public int BranchId { get; set; }
        public int Second { get; set; }
        public int AppointmentID { get; set; }
        /// <summary>
        /// AppointmentGUID is a string kept beside the numeric AppointmentID, and nothing here
        /// keeps the two consistent with each other.
        /// </summary>
        public string AppointmentGUID { get; set; }
        public string AppointmentFor { get; set; }
        public string ContactPerson { get; set; }
        public string AppointmentDate { get; set; }
        /// <summary>
        /// All bool flags in this class default to false. An appointment built without setting them
        /// reads as not advance, no gate pass generated and no parent approval wanted.
        /// </summary>
        public bool IsAdvanceAppointment { get; set; }
        public string AppointmentStatus { get; set; }
        public string AppointmentBy { get; set; }
        public string ContactNo { get; set; }
        public string EmailID { get; set; }
        public bool IsGatePassGenerated { get; set; }
        public bool IsWantsParentApproval { get; set; }
        public string GatePassGenerationDate { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string OutPassIntime { get; set; }
        public string OutPassOutTime { get; set; }
        /// <summary>
        /// StudentID is a string here, while GatePass.StudentID is an int. Copying between the two
        /// needs a parse that fails on non-numeric text.
        /// </summary>
        public string StudentID { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// UpdatedBy is a long but CreatedBy is an int. Copying UpdatedBy into CreatedBy needs an
        /// explicit cast, which overflows for values above 2,147,483,647.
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
        public string Image { get; set; }
        public string ID1Image { get; set; }
        public string ID2Image { get; set; }
        /// <summary>
        /// Two identity documents are held as fixed numbered slots, each with its own Image, Text
        /// and Type. A third document has no place without new properties.
        /// </summary>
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
        /// <summary>
        /// OTP is a string here but an int in StaffAppointment. Moving a value from here to there
        /// needs parsing, and it drops any leading zeros.
        /// </summary>
        public string OTP { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// FromDate and ToDate are unformatted strings here. Any parsing and its format belong to
        /// the caller.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string IsRead { get; set; }
        public string Action { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// IsLinkSend, IsOTPSend and IsWithoutApproval are independent flags. Setting one does not
        /// change the others.
        /// </summary>
        public bool IsLinkSend { get; set; }
        public bool IsOTPSend { get; set; }
        public bool IsWithoutApproval { get; set; }
        //Child Class Object
        public List<StaffAppointment> StaffAppointment { get; set; }
        public List<GatePass> GatePassAppointment { get; set; }
        /// <summary>
        /// Appointment2 repeats many of this class's fields under the same names, so a list of it
        /// can carry appointment rows without nesting full Appointment objects.
        /// </summary>
        public List<Appointment2> ObjAppointment2 { get; set; }
        public List<VIPListing> VIPListing { get; set; }
        public List<BlackListing> BlackListing { get; set; }
        public List<DashboardVisitorCount> DashboardVisitorCount { get; set; }
        public List<VisitorCount> VisitorCount { get; set; }
        /// <summary>
        /// DetailedVisitorList and AppointmentList share the DetailedVisitor element type but are
        /// separate lists. Filling one leaves the other null.
        /// </summary>
        public List<DetailedVisitor> DetailedVisitorList { get; set; }
        public List<DetailedVisitor> AppointmentList { get; set; }
        public List<NotificationTable> NotificationTable { get; set; }
        public List<StudentGuardian> StudentGuardianList { get; set; }
        public List<BranchDetails> BranchDetailsList { get; set; }
        /// <summary>
        /// Reason is declared after the child lists but is an ordinary string field like the others
        /// above.
        /// </summary>
        public string Reason { get; set; }


    } 

    /// <summary>
    /// Unlike the other response wrappers, this one also carries responseData and a RecordCount.
    /// RecordCount defaults to 0 and is not derived from responseObject, so it can differ from the
    /// list's Count.
    /// </summary>
    public class ResponseAppointment
    {
        public List<Appointment> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseData { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// IDs here are long, while ClassID and SectionID are strings. Comparing them with numeric IDs
    /// needs parsing first.
    /// </summary>
    public class StudentGuardian
    {
        public long StudentGuardianID { get; set; }
        public long StudentMasterId { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MobileNo { get; set; }
        public string ClassName { get; set; }
        public string Address { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// Up to five guardians fit, each as a numbered Name and Image pair. Unused slots stay
        /// null, and a sixth guardian has no slot.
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
        /// <summary>
        /// Address and Address1, and also Image and ImagePath, are separate string pairs. Nothing
        /// here copies or merges them.
        /// </summary>
        public string Address1 { get; set; }
        public string SectionName { get; set; }
        public string BranchMobile { get; set; }
        public string DisplayBranchName { get; set; }
        public string AdmissionNumber { get; set; }
        public string Image { get; set; }
        public string BusNo { get; set; }
    }
    /// <summary>
    /// This wrapper has no RecordCount. Callers that need a count take it from responseObject.
    /// </summary>
    public class ResponseStudentGuardian
    {
        public List<StudentGuardian> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

    }
    public class BranchDetails
    {
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        public string EmailId { get; set; }
        public string WebsiteUrl { get; set; }
        public string RegistrationNumber { get; set; }
        /// <summary>
        /// WebsiteUrl and WebURL are two distinct string properties. A value set on one is not
        /// visible through the other.
        /// </summary>
        public string WebURL { get; set; }
        public string BranchLogo { get; set; }
        public string LandlineNo { get; set; }
        public string TeacherSignaturePath { get; set; }
        public string AffiliationNo { get; set; }
        public string Session { get; set; }
        public int BranchId { get; set; }

    }

    /// <summary>
    /// Dashboard counts are split by today versus total and by VIP versus non-VIP. All of them are
    /// plain ints that start at 0 unless filled.
    /// </summary>
    public class AppointmentDashboard
    {
        public int TodaysCount { get; set; }
        public int TodaysNonVIPCompletedCount { get; set; }
        public int TodaysVIPCompletedCount { get; set; }
        public int TodaysNonVIPActiveCount { get; set; }
        public int TodaysVIPActiveCount { get; set; }
        public int TodaysNonVIPPendingCount { get; set; }
        public int TodaysVIPPendingCount { get; set; }
        public int TotalCount { get; set; }
        public int TotalNonVIPCompletedCount { get; set; }
        /// <summary>
        /// TotalVIPCompleted has no Count suffix, unlike its neighbours, so code that maps it by
        /// name must use it exactly as written.
        /// </summary>
        public int TotalVIPCompleted { get; set; }
        /// <summary>
        /// TotalMissedCount and TotalFaultyCount have no Todays counterpart in this class.
        /// </summary>
        public int TotalMissedCount { get; set; }
        public int TotalFaultyCount { get; set; }
        public int TotalNonVIPPendingCount { get; set; }
        public int TotalVIPPendingCount { get; set; }
    }
    public class ResponseAppointmentDashboard
    {
        public List<AppointmentDashboard> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
    }

    /// <summary>
    /// VIPListing and BlackListing carry the same contact fields. Only the ID property name differs
    /// between them.
    /// </summary>
    public class VIPListing
    {
        public int VIPID { get; set; }
        public int BranchID { get; set; }
        public string ContactNo { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Image { get; set; }
    }
    public class ResponseVIPListing
    {
        public List<VIPListing> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

    }

    public class BlackListing
    {
        public int BranchID { get; set; }
        public int BlackListID { get; set; }
        public string ContactNo { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Image { get; set; }

    }
    public class ResponseBlackListing
    {
        public List<BlackListing> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

    }

    /// <summary>
    /// StaffAppointment keeps branch details such as logo, address and affiliation next to the
    /// staff record, so one row can be shown without a separate branch lookup.
    /// </summary>
    public class StaffAppointment
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// OTP is an int here but a string in Appointment, so an OTP that starts with zero loses
        /// its leading zeros when stored in this class.
        /// </summary>
        public int OTP { get; set; }
        public int StaffId { get; set; }
        public int CreatedBy { get; set; }
        public string AppointmentDate { get; set; }
        public string Remarks { get; set; }
        public string OutTime { get; set; }
        public string InTime { get; set; }
        public string Uploaddate { get; set; }
        public string StaffName { get; set; }
        public string MobileNo1 { get; set; }
        public string StaffCode { get; set; }
        public string FatherName { get; set; }
        public string ImagePath { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string BranchLogo { get; set; }
        public string BranchName { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string AffiliationNo { get; set; }
        public string BranchMobileNo { get; set; }
        public string AppointmentCreatedBy { get; set; }
        public string AppointmentStatus { get; set; }
    }

    /// <summary>
    /// BranchId and SchoolId are strings here but ints in Appointment, while StudentID is an int
    /// here but a string there. Copying between the two classes needs conversions that can fail on
    /// non-numeric text.
    /// </summary>
    public class GatePass
    {
        public string BranchId { get; set; }
        public string SchoolId { get; set; }
        public int StudentID { get; set; }
        public string StudentName { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string FatherName { get; set; }
        public string AddressLine1 { get; set; }
        public string StudentAppointmentID { get; set; }
        public string AppointmentID { get; set; }
        public string AppointmentGUID { get; set; }
        public string AppointmentFor { get; set; }
        public string Fromdate { get; set; }
        public string ToDate { get; set; }
        public string OutPassIntime { get; set; }
        public string OutPassOutTime { get; set; }
        public string WardenIntime { get; set; }
        public string WardenOutTime { get; set; }
        /// <summary>
        /// Proposed, Warden and OutPass in and out times are separate string pairs. This class does
        /// not check that any out time comes before its in time.
        /// </summary>
        public string ProposedOutTime { get; set; }
        public string ProposedIntime { get; set; }
        public string AppointmentBy { get; set; }
        public string GatePassGenerationDate { get; set; }
        /// <summary>
        /// Parent, Hod and OutPass approvals each have their own status, reason and date strings.
        /// This class does not order them or link one to another.
        /// </summary>
        public string ParentApprovalStatus { get; set; }
        public string ParentApprovalDate { get; set; }
        public string RejectReason { get; set; }
        public string Approval_RejectionDate { get; set; }
        public string ImagePath { get; set; }
        public string StudentInDate { get; set; }
        public string StudentOutDate { get; set; }
        public string HodApprovalStatus { get; set; }
        public string HodRejectReason { get; set; }
        public string HodApprovalRejectionDate { get; set; }
        public string ParentApprovalTime { get; set; }
        public string OutPassStatus { get; set; }
        public string OutPassStatusDate { get; set; }
        public string OutPassStatusReason { get; set; }
        public string HodAppAccessId { get; set; }
        public string StaffName { get; set; }
        public string OutBy { get; set; }

    }
    /// <summary>
    /// Appointment2 repeats many of Appointment's fields and child lists but has no nested list of
    /// itself and no dashboard or notification lists.
    /// </summary>
    public class Appointment2
    {
        public int isVip { get; set; }
        public int isBlackListed { get; set; }
        public int BranchId { get; set; }
        public int Second { get; set; }
        public int AppointmentID { get; set; }
        public string AppointmentFor { get; set; }
        public string ContactPerson { get; set; }
        public string AppointmentDate { get; set; }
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
        public string IsRead { get; set; }
        public string Action { get; set; }
        //Child Class Object
        public List<StaffAppointment> StaffAppointment { get; set; }
        public List<GatePass> GatePassAppointment { get; set; }
        public List<VIPListing> VIPListing { get; set; }
        public List<BlackListing> BlackListing { get; set; }
        public string Reason { get; set; }
    }
    /// <summary>
    /// Total, InComplete and Complete are independent ints. Nothing here makes Total equal the sum
    /// of the other two.
    /// </summary>
    public class DashboardVisitorCount
    {
        public int BranchID { get; set; }
        public int Total { get; set; }
        public int InComplete { get; set; }
        public int Complete { get; set; }
    }
    public class VisitorCount
    {
        public int BranchID { get; set; }
        public string Date { get; set; }
        public string ContactPerson { get; set; }
        public string Contact { get; set; }
        public int Count { get; set; }
        public string Image { get; set; }
    }
    /// <summary>
    /// Date and AppointmentDate are both strings kept side by side. Which one a view shows depends
    /// on the code that fills it.
    /// </summary>
    public class DetailedVisitor
    {
        public string BranchName { get; set; }
        public int PurposeId { get; set; }
        public string Purpose { get; set; }
        public int BranchID { get; set; }
        public string Date { get; set; }
        public string AppointmentDate { get; set; }
        public string ContactPerson { get; set; }
        public string Contact { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string Image { get; set; }
        public int AppointmentWithId { get; set; }
        public string AppointmentWith { get; set; }
        public string Remarks { get; set; }
        public string ID1Image { get; set; }
        public string ID1Type { get; set; }
        public string OTP { get; set; }
        public string VisitorType { get; set; }
        public string Relation { get; set; }
        public string ExpectedTime { get; set; }
        public string CompanyName { get; set; }
        public string AppointmentFor { get; set; }
        public int AppointmentID { get; set; }
        public string AppointmentStatus { get; set; }
        public string AppointmentBy { get; set; }
        public string Email { get; set; }
        public string Companion { get; set; }
        public string Address { get; set; }
        public string ProposedInTime { get; set; }
        public string ProposedOutTime { get; set; }
    }
    /// <summary>
    /// Every NotificationTable field is a string, including SentNotification and UsedApp. Any
    /// yes/no meaning is decided by the code that fills them.
    /// </summary>
    public class NotificationTable
    {
        public string ParentId { get; set; }
        public string AppAccessID { get; set; }
        public string FatherName { get; set; }
        public string UsedApp { get; set; }
        public string SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string message { get; set; }
        public string Title { get; set; }
    }
}
