/*
 * Declares plain data-carrier classes. Each holds only auto-implemented get/set properties, with
 * no constructors, logic or validation, so every value is whatever the caller or a mapper assigns.
 * Several classes pair header fields with a list of row objects so that one instance carries a
 * whole batch: an attendance header with its per-user rows, a winner batch with its winners, or a
 * verification request with its document lists. Many dates, counts and flags are typed as string
 * or int rather than DateTime or bool, so no parsing or range check happens here. List properties
 * have no initializer and stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Advertisements.BO
{
    /// <summary>
    /// Mixes request fields (Action, BranchId, StaffId, AppAccessId, FilterType, UserId) with the
    /// columns of an online application form in one flat shape, so one instance can carry any
    /// subset of them; the class marks none as required.
    /// </summary>
    public class StaffDashBoardForOnlineFormBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public int AppAccessId { get; set; }
        public string FilterType { get; set; }
        public int UserId { get; set; }
		public string ApplicationNo { get; set; }
		public string StudentName { get; set; }
		public string DOB { get; set; }
		public string ContactNo { get; set; }
		public string ClassGroupId { get; set; }
		public string StaffVerificationStatus { get; set; }
		public string StaffRemark { get; set; }
		/// <summary>
		/// StaffVerifiedOn, AdminApprovedOn, ApplicationFormSubmittedDate and the other date-like
		/// values here are strings, so their format is whatever the producer writes and no DateTime
		/// conversion or check takes place.
		/// </summary>
		public string StaffVerifiedOn { get; set; }
		public string AdminApprovalStatus { get; set; }
        public string AdminRemarks { get; set; }
        public string AdminApprovedOn { get; set; }
		public string ApplicationFormSubmittedDate { get; set; }
		/// <summary>
		/// TotalAssigned through TotalVerify are counts held as strings, so summing or comparing
		/// them needs parsing by the caller, and an empty or non-numeric value is not rejected
		/// here.
		/// </summary>
		public string TotalAssigned { get; set; }
		public string PendingVerification { get; set; }
		public string ApprovedByStaff { get; set; }
		public string DisapprovedByStaff { get; set; }
		public string OnHoldByStaff { get; set; }
		public string TotalVerify { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string StudentDOB { get; set; }
        public string StudentAadhar { get; set; }
        public string StudentGender { get; set; }
        public string BirthPlace { get; set; }
        public string PermaHouseNo { get; set; }
        public string PermaStreet { get; set; }
        public string PermaCity { get; set; }
        public string PermaState { get; set; }
        /// <summary>
        /// CorresAddressSame is a string, not a bool, and nothing in this class copies or clears
        /// the Corres fields to match the Perma fields when it is set.
        /// </summary>
        public string CorresAddressSame { get; set; }
        public string CorresHouseNo { get; set; }
        public string CorresStreet { get; set; }
        public string CorresCity { get; set; }
        public string CorresState { get; set; }
        public string WhatsAppNo { get; set; }
        public string Email { get; set; }
        public string AnnualIncomeRupees { get; set; }
        /// <summary>
        /// IsSibling, IsBPL and IsDisability are strings, and the fields that follow each of them
        /// are independent properties, so the Sib, BPL and Dis values are not cleared when a flag
        /// says no.
        /// </summary>
        public string IsSibling { get; set; }
        public string SibSchool { get; set; }
        public string SibName { get; set; }
        public string SibAdmissionNo { get; set; }
        public string SibClassId { get; set; }
        public string SibClassName { get; set; }
        public string SibSectionId { get; set; }
        public string SibSectionName { get; set; }
        public string SibRollNo { get; set; }
        public string IsBPL { get; set; }
        public string BPLCardNo { get; set; }
        public string BPLAuthority { get; set; }
        public string BPLDate { get; set; }
        /// <summary>
        /// The certificate and photo properties are plain strings; the class does not check their
        /// content.
        /// </summary>
        public string BPLCertificate { get; set; }
        public string IsDisability { get; set; }
        public string DisPercentage { get; set; }
        public string DisAuthority { get; set; }
        public string DisDate { get; set; }
        public string DisabilityCertificate { get; set; }
        public string BirthCertificate { get; set; }
        public string Father_PanPhoto { get; set; }
        public string StuPhoto { get; set; }
        public string ApplyingPersonName { get; set; }
        public string ApplyingRelationship { get; set; }
    }

    /// <summary>
    /// Wraps a list result with a code and message. RecordCount is its own settable int, not
    /// derived from responseObject, so it can differ from that list's Count. Readers must check
    /// responseObject for null before iterating.
    /// </summary>
    public class ResponseStaffDashBoardForOnlineFormBO
    {
        public List<StaffDashBoardForOnlineFormBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// MessId, MessSlotId, AttendanceDate and CreatedBy are held once for the whole
    /// messAttendanceList rather than on each row.
    /// </summary>
    public class MessAttendanceRecordDTO
    {
        public string Action { get; set; }
        public int MessId { get; set; }        
        public int MessSlotId { get; set; }

        public string AttendanceDate { get; set; }
        public int CreatedBy { get; set; }

        public List<MessAttendanceList> messAttendanceList { get; set; }
    }

    /// <summary>
    /// Present and Absent are separate ints with no link between them, so a row may set both, or
    /// neither, and nothing here enforces that exactly one is 1.
    /// </summary>
    public class MessAttendanceList
    {
        public int UserId { get; set; }
        public int Present { get; set; }
        public int Absent { get; set; }
    }

    /// <summary>
    /// IsDefault is an int rather than a bool, and both WinnerImage and DefaultImage are stored;
    /// the class does not choose between them.
    /// </summary>
    public class WinnerPopUp
    {
        public int WinnerId { get; set; }
        public int StudentId { get; set; }   
        public string WinnerName { get; set; }
        public string WinnerImage { get; set; }
        public int IsDefault { get; set; }
        public string DefaultImage { get; set; }
        public string FrameImage { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }

    }
    /// <summary>
    /// IsActive is a real bool here, while CreatedOn stays a string with no date parsing.
    /// </summary>
    public class ReferMaster
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string Title { get; set; }
        public string Descriptions { get; set; }
        public string Terms { get; set; }
        public bool IsActive { get; set; }
        public int AppAccessId { get; set; }
        public string CreatedOn { get; set; }
    }
    /// <summary>
    /// Shares the Title, Descriptions and Terms names with ReferMaster but does not inherit from
    /// it, so a change to one class is not reflected in the other. IsAgree is an int, not a bool.
    /// </summary>
    public class ReferalCodeMaster
    {
        public string Action { get; set; }
        public int IsAgree { get; set; }
        public int BranchId { get; set; }
        public int UserId { get; set; }
        public string UserType { get; set; }
        public string ReferalCode { get; set; }
        public string Title { get; set; }
        public string Descriptions { get; set; }
        public string Terms { get; set; }
        public int AppAccessId { get; set; }
        public string CreatedOn { get; set; }
    }
    /// <summary>
    /// One row per referral-code use, carrying both ids (BranchId, UserId) and display names
    /// (UserName, BranchName), with no check that they match.
    /// </summary>
    public class ReferalCodeUsedUser
    {
        public int BranchId { get; set; }
        public int UserId { get; set; }
        public string UserType { get; set; }
        public string ReferalCode { get; set; }
        public string UserName { get; set; }
        public string BranchName { get; set; }
        public int AppAccessId { get; set; }
        public string CreatedOn { get; set; }
    }
    /// <summary>
    /// ItemId and PrizeId are separate int keys; PrizeDate and PrizePosition are strings.
    /// </summary>
    public class ReferPrizeMasterDTO
    {
        public int ItemId { get; set; }
        public int PrizeId { get; set; }
        public string Action { get; set; }
        public string PrizeName { get; set; }
        public string PrizeType { get; set; }
        public string PrizeNote { get; set; }
        public string PrizePhoto { get; set; }
        public string PrizeDate { get; set; }
        public string PrizePosition { get; set; }
        public string PrizeDescription { get; set; }
    }
    /// <summary>
    /// Holds both a single StudentId int and a StudentIds string. Nothing keeps them in step, and
    /// the class does not define the string's format. IsUsed is an int flag.
    /// </summary>
    public class StudentListForShareCode
    {
        public int StudentId { get; set; }
        public string StudentIds { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string StudentImage { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public int IsUsed { get; set; }
        public int AppAccessId { get; set; }
    }
    /// <summary>
    /// Links one document path and name to a student, branch and DocTypeId; DocTypeId defaults to 0
    /// when unset.
    /// </summary>
    public class StudentDocListMaster
    {
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public int DocTypeId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentPath { get; set; }
        
    }
    /// <summary>
    /// Year is an int while FromDate and ToDate are strings, and nothing checks that FromDate falls
    /// before ToDate or inside Year.
    /// </summary>
    public class ReferExamListMaster
    {
        public int Id { get; set; }
        public int Year { get; set; }
        public bool IsResultDeclared { get; set; }

        public string FromDate { get; set; }
        public string PrizeType { get; set; }
        public string ToDate { get; set; }
        public string ExamName { get; set; }
    }
    /// <summary>
    /// ReferUsed is an int count. IsWinner and IsPreviousWinner are independent bools, so both may
    /// be true at once.
    /// </summary>
    public class ReferPrizeUserListMaster
    {
        public int ExamId { get; set; }
        public int UserId { get; set; }
        public int BranchId { get; set; }
        public int ReferUsed { get; set; }
        public bool IsResultDeclared { get; set; }
        public bool IsWinner { get; set; }
        public bool IsPreviousWinner { get; set; }
        public string UserName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string FatherJob { get; set; }
        public string MotherJob { get; set; }
        public string BranchName { get; set; }
        public string PrizeType { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string UserType { get; set; }
        public string ReferalCode { get; set; }
    }
    /// <summary>
    /// ExamId and CreatedBy are stored once for the batch, and each winner sits in
    /// referWinnerUserLists.
    /// </summary>
    public class ReferPrizeWinnerUser
    {
        public int ExamId { get; set; }
        public int CreatedBy { get; set; }
        public List<ReferWinnerUserList> referWinnerUserLists { get; set; }
    }

    /// <summary>
    /// Position is a string, so if these rows are sorted by it as text, "10" comes before "2".
    /// SentNotification is an int, and NotificationResponse is a free string.
    /// </summary>
    public class ReferWinnerUserList
    {
        public int UserId { get; set; }
        public int ReferCount { get; set; }
        public string Position { get; set; }
        public int SentNotification { get; set; }
        public string NotificationResponse { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// DistributionId, DistributionDate and Remarks are stored once for the batch, and the
    /// individual assignments sit in AssignReferPrizesToUser.
    /// </summary>
    public class ReferMasterBO
    {
        public string Action { get; set; }
        public List<AssignReferPrizesToUser> AssignReferPrizesToUser { get; set; }
        public string DistributionDate { get; set; }
        public int DistributionId { get; set; }
        public string Remarks { get; set; }
    }
    
    /// <summary>
    /// Flat row that combines distribution, exam, result, student and item fields. Property names
    /// mix PascalCase and camelCase, and no attributes rename them, so any name-based mapper binds
    /// to exactly these spellings and renaming one changes that binding.
    /// </summary>
    public class ReferPrizeDistributionStd
    {
        public string Action { get; set; }
        public string DistributionDate { get; set; }
        public string ContactPerson { get; set; }       
        public string Name{ get; set; }
        public string ContactNo { get; set; }
        public string Location { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
				
		public string remarks { get; set; }
		public int assigned { get; set; }
		public int resultId { get; set; }
		public int examId { get; set; }
		public string resultDate { get; set; }
		public string position { get; set; }
		public int userId { get; set; }
		public int prizeId { get; set; }
		public string prizePhoto { get; set; }
		public int itemId { get; set; }
		public string examName { get; set; }
		public string examstartDate { get; set; }
		public string examendDate { get; set; }
		public string ExamType { get; set; }
		public string ExamYear { get; set; }
		public int ReferCount { get; set; }
		public string studentName { get; set; }
		public string className { get; set; }
		public string sectionName { get; set; }
		public string address { get; set; }
		public string itemName{ get; set; }
		public string contact { get; set; }

        /// <summary>
        /// IsDistributorAssign is a bool, while assigned above is an int; the class does not link
        /// the two.
        /// </summary>
        public bool IsDistributorAssign { get; set; }
    }
    /// <summary>
    /// Each entry pairs four int ids. The list that holds these entries does no uniqueness check,
    /// so duplicate entries are kept.
    /// </summary>
    public class AssignReferPrizesToUser
    {
        public int PrizeId { get; set; }
        public int ResultId { get; set; }
        public int UserId { get; set; }
        public int ItemId { get; set; }
    }
    /// <summary>
    /// AttendanceStatus and Attendance are both strings with no fixed set of values defined here.
    /// </summary>
    public class StaffAttendanceStatusList
    {
        public int StaffId { get; set; }
        public string AttendanceStatus { get; set; }
        public string Attendance { get; set; }
        public string UploadDate { get; set; }
    }
    /// <summary>
    /// Holds no total property. A caller that needs one must sum the three counts, for example 20
    /// present + 3 absent + 2 leave = 25.
    /// </summary>
    public class StaffAttendanceCountList
    {
        public int TotalPresent { get; set; }
        public int TotalAbsent { get; set; }
        public int TotalLeave { get; set; }
    }
    /// <summary>
    /// Id is a string here, unlike the int ids elsewhere, and the lowercase value property holds
    /// the field's content.
    /// </summary>
    public class StudentProfileFieldsList
    {
        public string Id { get; set; }
        public string Attribute { get; set; }
        public string value { get; set; }

    }
    /// <summary>
    /// IsAssign is an int flag rather than a bool.
    /// </summary>
    public class StudentAssignProfileFieldsList
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int SchoolId { get; set; }
        public string FieldName { get; set; }
        public int IsAssign { get; set; }
    }
    /// <summary>
    /// AppAccessId is a string here, while several other classes use int, so moving the value
    /// between them needs conversion.
    /// </summary>
    public class AssignProfileFieldsListDTO
    {
        public string AppAccessId { get; set; }
        public string IpAddress { get; set; }
        public int SchoolId { get; set; }
        public List<AssignProfileFieldsList> assignProfileFieldsList { get; set; }
    }
    public class AssignProfileFieldsList
    {
        public string FieldName { get; set; }
        public int FieldId { get; set; }
        /// <summary>
        /// Priority is carried on each item and is independent of the item's position in
        /// assignProfileFieldsList.
        /// </summary>
        public int Priority { get; set; }
    }
    /// <summary>
    /// BranchId is a string here, not the int used by most other classes.
    /// </summary>
    public class SessionByBranch
    {
        public string BranchId { get; set; }
        public string Session { get; set; }
    }
    /// <summary>
    /// FollowUpDate is a string, and Status and WorkingDone are free text with no fixed values
    /// defined here.
    /// </summary>
    public class MeetingAgendaListForApp
    {
        public int Id { get; set; }
        public int MeetingMasterId { get; set; }
        public string MeetingPurpose { get; set; }
        public string Agenda { get; set; }
        public string AgendaDescription { get; set; }
        public string Status { get; set; }
        public string WorkingDone { get; set; }
        public string FollowUpDate { get; set; }
    }
    /// <summary>
    /// Holds both StaffId and StaffName, and AgendaId and Agenda, with no check that the names
    /// match the ids.
    /// </summary>
    public class MeetingFollowBOForApp
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int AgendaId { get; set; }
        public string Agenda { get; set; }
        public string FollowUpDate { get; set; }
        public string WorkingDone { get; set; }
        public string Status { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string Action { get; set; }

    }
    /// <summary>
    /// Id is a long, wider than the int ids elsewhere, so copying it into an int needs a checked
    /// conversion once it exceeds 2,147,483,647.
    /// </summary>
    public class UpdateHomeworkBO
    {
        public long Id { get; set; }
        public int BranchId { get; set; }
        public string FileTitle { get; set; }
        public string FileDescription { get; set; }
        public int CreatedBy { get; set; }
    }
    /// <summary>
    /// IsCommonCode is one flag for the whole QRContentList, and the class does not check that flag
    /// against the list's length.
    /// </summary>
    public class QRCodeOfAttendance
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public bool IsCommonCode { get; set; }

        public List<QRContentList> QRContentList { get; set; }
    }
    public class QRContentList
    {
        public string QRContent { get; set; }
        public string AttendanceDate { get; set; }
    }
    /// <summary>
    /// BranchId, UserId, AppAccessId and Status are stored once alongside lostAndFoundList.
    /// AppAccessId is a string here.
    /// </summary>
    public class LostAndFoundBO
    {
        public int BranchId { get; set; }
        public int Id { get; set; }
        public int UserId { get; set; }
        public string AppAccessId { get; set; }
        public string Status { get; set; }

        public List<LostAndFoundList> lostAndFoundList { get; set; }
    }
    /// <summary>
    /// Keeps current and New versions of the document and student lists side by side, with five
    /// list properties that are all null until assigned. UpdatableColumns is a single string whose
    /// format is not defined here.
    /// </summary>
    public class VerifyStudentBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string UpdatableColumns { get; set; }
        public int CreatedBy { get; set; }
        public List<DocumentListForVerification> DocumentListForVerification { get; set; }
        public List<StudentListForVerify> StudentListForVerify { get; set; }
        public List<DocumentListForVerification> NewDocumentListForVerification { get; set; }
        public List<StudentListForVerify> NewStudentListForVerify { get; set; }
        public List<StudentListForUpdate> NewStudentListForUpdaterecord { get; set; }
    }
    /// <summary>
    /// Same shape as StaffDocumentListForVerification except that the owner key is StudentId.
    /// </summary>
    public class DocumentListForVerification
    {
        public int StudentId { get; set; }
        public int Id { get; set; }

        public int DocumentTypeId { get; set; }

        public int CreatedBy { get; set; }

        public string UploadDate { get; set; }

        public string DocumentPath { get; set; }
        public string DocumentName { get; set; }
    }
    /// <summary>
    /// Carries selected ids both as strings (ColumnsIds, DocumentIds) and as lists (ColumnsList,
    /// DocumentsList), and nothing keeps the two forms in step.
    /// </summary>
    public class StudentVerificationDTO
    {
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string AppAccessId { get; set; }
        public string IpAddress { get; set; }
        public string ColumnsIds { get; set; }
        public string DocumentIds { get; set; }
        public List<StudentVerificationFieldsList> ColumnsList { get; set; }
        public List<StudentVerificationFieldsList> DocumentsList { get; set; }
    }
    /// <summary>
    /// Unlike VerifyStudentBO, this class adds UpdatableDocs as an int array, which is null until
    /// assigned.
    /// </summary>
    public class VerifyStaffBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string UpdatableColumns { get; set; }
        public int[] UpdatableDocs { get; set; }
        public int CreatedBy { get; set; }
        public List<StaffDocumentListForVerification> StaffDocumentListForVerification { get; set; }
        public List<StaffListForVerify> StaffListForVerify { get; set; }
        public List<StaffDocumentListForVerification> NewStaffDocumentListForVerification { get; set; }
        public List<StaffListForVerify> NewStaffListForVerify { get; set; }

    }

    /// <summary>
    /// Same shape as DocumentListForVerification except that the owner key is StaffId.
    /// </summary>
    public class StaffDocumentListForVerification
    {
        public int StaffId { get; set; }
        public int Id { get; set; }

        public int DocumentTypeId { get; set; }

        public int CreatedBy { get; set; }

        public string UploadDate { get; set; }

        public string DocumentPath { get; set; }
        public string DocumentName { get; set; }
    }


    /// <summary>
    /// Identifies the record by the AdmissionNo string rather than a numeric id.
    /// </summary>
    public class ICardAttendanceBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string AdmissionNo { get; set; }
    }

}
