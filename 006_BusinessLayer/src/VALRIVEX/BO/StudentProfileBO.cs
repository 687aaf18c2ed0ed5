/*
 * Defines the request and result shapes for a student profile view. StudentProfileBO carries the
 * selection keys (school, branch, class, student and session) together with the lists that make up
 * the profile: detail rows, documents, siblings, fee payments, transport, events and a list typed
 * from the RALVINEX business-object namespace. ResponseStudentProfileBO wraps a list of these with
 * a code, message and count, and ResponsePeriodWiseSubject repeats the same wrapper pattern for
 * PeriodWiseSubject. Every member is an auto-implemented property with no logic, so the callers
 * handle filling and consistency.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    using System; 
    using System.Collections.Generic;

    public class StudentProfileBO
    {

        /// <summary>
        /// IsActive is a nullable int here, unlike the plain int IsActive fields elsewhere, so null
        /// stays distinct from 0. Readers must check HasValue before using Value.
        /// </summary>
        public Nullable<int> IsActive { get; set; }
        public string Session { get; set; }
        public int SchoolId { get; set; }
        public int ClassId { get; set; }
        public string StudentName { get; set; }
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// ScholesticMarks, CoScholesticMarks and AttendanceList are single strings, not
        /// collections. Any structure inside them is set by whoever fills them.
        /// </summary>
        public string ScholesticMarks { get; set; }
        public string CoScholesticMarks { get; set; }
        public string AttendanceList { get; set; }
        /// <summary>
        /// The list members start null until assigned, so each one needs a check before
        /// enumeration.
        /// </summary>
        public List<StudentNameandId> StudentNameandId { get; set; }
        public List<StudentProfileList> StudentProfileList { get; set; }
        public List<StudentDocuments> StudentDocuments { get; set; }
        public List<SiblingList> SiblingList { get; set; }
        public List<StudentFeeList> StudentFeeList { get; set; }
        public List<StudentTransport> StudentTransport { get; set; }
        public List<EventList> EventList { get; set; }
        /// <summary>
        /// The type name is fully qualified because DoutesMasterList lives in
        /// BusinessLayer.RALVINEX.BO, which this file does not import.
        /// </summary>
        public List<BusinessLayer.RALVINEX.BO.DoutesMasterList> DoutesMasterList { get; set; }

    }

    /// <summary>
    /// A single event row. All four fields are strings, so results and AssignDate are neither typed
    /// nor checked here.
    /// </summary>
    public class EventList
    {
        public string Result { get; set; }
        public string OverAllResult { get; set; }
        public string GameName { get; set; }
        public string AssignDate { get; set; }
    }

    /// <summary>
    /// RecordCount is set on its own and is not computed from responseObject.Count.
    /// </summary>
    public class ResponseStudentProfileBO
    {
        public List<StudentProfileBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One flattened profile row that joins student, parent, medical, transport and branch details.
    /// Every field except StudentMasterId is a string, so dates, height, weight and identifiers
    /// keep whatever text format they were stored in.
    /// </summary>
    public class StudentProfileList
    {
        public string PEN { get; set; }
        public string House { get; set; }
        public string SRN { get; set; }
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public string RouteName { get; set; }
        public string BusName { get; set; }
        public string BusNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string Gender { get; set; }
        public string ImagePath { get; set; }
        public string CategoryName { get; set; }
        public string EmailID { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string BankAccountNo { get; set; }
        public string AadharNumber { get; set; }
        public string FatherJobName { get; set; }
        public string FatherMaxQualificationName { get; set; }
        public string MotherJobName { get; set; }
        public string MotherMaxQualificationName { get; set; }
        public string AnniversaryDate { get; set; }
        public string AdmissionDate { get; set; }
        /// <summary>
        /// SubjectList is one string rather than a collection, so any separator inside it is
        /// defined by its producer.
        /// </summary>
        public string SubjectList { get; set; }
        public string ClassName { get; set; }
        public string Session { get; set; }
        public string DOB { get; set; }
        public string BranchName { get; set; }
        public string RollNo { get; set; }
        public string Section { get; set; }
        public string AdmissionStatus { get; set; }
        public string FeeGroupName { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string FamilyIdNo { get; set; }
        public string Height { get; set; }
        public string Weight { get; set; }
        public string BloodGroup { get; set; }
        public string EyeDisease { get; set; }
        public string SufferingAnyDisease { get; set; }
        public string AnyTypeAllergy { get; set; }
        public string AnyDisability { get; set; }
        /// <summary>
        /// Branch details sit on the student row itself, so each row carries its own copy rather
        /// than referring to a shared branch object.
        /// </summary>
        public string BranchLogo { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string AffiliationNo { get; set; }
        public string BranchMobileNo { get; set; }
        public string BranchEmailId { get; set; }

    }

    public class StudentDocuments
    {
        public string DocumentPath { get; set; }
        public string DocumentName { get; set; }
    }

    /// <summary>
    /// Identifies the sibling by its own StudentMasterId, alongside the display strings for name,
    /// class, section and image.
    /// </summary>
    public class SiblingList
    {
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string ImagePath { get; set; }
    }

    /// <summary>
    /// One fee receipt row. The amounts from GrossPayable through Balalnce are strings, so any
    /// arithmetic on them needs parsing first. Studentid and Receiptno are the only numeric fields.
    /// </summary>
    public class StudentFeeList
    {
        public int Studentid { get; set; }
        public string PaidDate { get; set; }
        public string FeeGroup { get; set; }
        public int Receiptno { get; set; }
        public string GrossPayable { get; set; }
        public string Concession { get; set; }
        public string DirectDiscount { get; set; }
        public string NetPayable { get; set; }
        public string Paid { get; set; }
        public string Balalnce { get; set; }

    }

    /// <summary>
    /// RouteFee and TerminalFee are separate strings, so any combined fee needs both parsed and
    /// added by the caller.
    /// </summary>
    public class StudentTransport
    {
        public string RouteName { get; set; }
        public string TerminalName { get; set; }
        public string TransportName { get; set; }
        public string RouteFee { get; set; }
        public string TerminalFee { get; set; }
        public string ShiftName { get; set; }
        public string RoundNo { get; set; }
        public string DriverName { get; set; }
        public string DriverContactNo { get; set; }
        public string HelperName { get; set; }
        public string HelperContactNo { get; set; }

    }

    /// <summary>
    /// Class and Section are separate strings from ClassMasterName and SectionName, and nothing
    /// here keeps the two pairs equal.
    /// </summary>
    public class StudentNameandId
    {
        public string MotherName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public int StudentId { get; set; }
        public int ACID { get; set; }
        public string StudentName { get; set; }
        public string Flag { get; set; }
        public string AdmissionNo { get; set; }
        public string FatherName { get; set; }
        public string AddressLine1 { get; set; }
        public string SectionName { get; set; }
        public string ClassMasterName { get; set; }

    }

    /// <summary>
    /// One shape carries an Action string with branch, class, section, period and subject keys.
    /// Which members apply depends on how the handling code reads Action.
    /// </summary>
    public class PeriodWiseSubject
    {
        public string Date { get; set; }
        public int BranchId { get; set; }
        public string Action { get; set; }
        public int SectionId { get; set; }
        public int InsertedUserID { get; set; }
        public int PeriodId { get; set; }
        public int SubjectId { get; set; }
        public int AppAccessId { get; set; }
        public string SubjectName { get; set; }
        public string SubjectCode { get; set; }
        public int IsActive { get; set; }
        public int ClassId { get; set; }
        public int ClassSubjectAssignmentId { get; set; }
        /// <summary>
        /// SubjectIdList is a single string, so any list format inside it is agreed between its
        /// producer and reader.
        /// </summary>
        public string SubjectIdList { get; set; }
        /// <summary>
        /// IsMandatory and IsReportCard are ints rather than bool, so the type itself allows any
        /// integer value.
        /// </summary>
        public int IsMandatory { get; set; }
        public int IsReportCard { get; set; }
    }

    /// <summary>
    /// Same wrapper pattern as the other responses, with RecordCount set independently of the list.
    /// </summary>
    public class ResponsePeriodWiseSubject
    {
        public List<PeriodWiseSubject> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
