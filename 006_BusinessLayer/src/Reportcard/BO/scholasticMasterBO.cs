/*
 * Data shapes for scholastic marks entry, compilation, locking and report output, with no
 * behaviour of their own. scholasticMasterBO is the hub: it carries filter values such as branch,
 * session, class, section, exam, subject and term, plus one list property for each kind of row,
 * and ResponsescholasticMasterBO wraps a list of hubs with a code, a message and a count. Many row
 * types repeat the same field names with different types, so an id is text in CompileListMarksList
 * but an int in ScholasticStudentsMarksList, and moving rows between types needs conversion. No
 * list property is initialized, so each stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    /// <summary>
    /// One object carries both request parameters and result lists; nothing here validates or
    /// requires any property, so which ones matter depends entirely on the caller.
    /// </summary>
    public class scholasticMasterBO
    {
        public string ReApperExam { get; set; }
        /// <summary>
        /// dtasstring through dtasstring8 are nine independent string properties; no code here
        /// relates or combines them.
        /// </summary>
        public string dtasstring { get; set; }
        public string dtasstring1 { get; set; }
        public string dtasstring2 { get; set; }
        public string dtasstring3 { get; set; }
        public string dtasstring4 { get; set; }
        public string dtasstring5 { get; set; }
        public string dtasstring6 { get; set; }
        public string dtasstring7 { get; set; }
        public string dtasstring8 { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// UniqueStudentList, CompileList and SubjectList are plain strings, kept apart from the
        /// typed list properties below; setting one does not fill the others.
        /// </summary>
        public string UniqueStudentList { get; set; }
        public string CompileList { get; set; }
        public string SubjectList { get; set; }
        public string Term { get; set; }
        /// <summary>
        /// CompileListMarksList, CompileToollist and CompilesubjectToolcount have no initializer,
        /// so each is null until assigned and a caller must create the list before calling Add on
        /// it.
        /// </summary>
        public List<CompileListMarksList> CompileListMarksList { get; set; }
        public List<CompileToollist> CompileToollist { get; set; }
        public List<CompilesubjectToolcount> CompilesubjectToolcount { get; set; }
        /// <summary>
        /// Numeric ids default to 0 when unset, so on this object a zero id cannot be told apart
        /// from a missing one.
        /// </summary>
        public int AssignedStaffId { get; set; }
        public int ExamToolId { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string Session { get; set; }
        public int ExamId { get; set; }
        public int CreatedBy { get; set; }
        public List<StudentIdList> StudentIdList { get; set; }

        public int StudentId { get; set; }

        public string TestType { get; set; }

        public int CommonMasterValueCode { get; set; }

        public string TermName { get; set; }

        public int ClassId { get; set; }

        public string dtaScholasticString { get; set; }

        public int SectionId { get; set; }

        public int SubjectId { get; set; }

        /// <summary>
        /// IsDisplayOnApp is an int, not a bool, so any integer is accepted; nothing here limits it
        /// to 0 or 1.
        /// </summary>
        public int IsDisplayOnApp { get; set; }

        public string ExamName { get; set; }
        public string ExamCode { get; set; }
        public string ExamMonth { get; set; }
        public string ExamCategory { get; set; }
        public string ClassName { get; set; }
        public string SubjectName { get; set; }
        public string ExamToolName { get; set; }
        /// <summary>
        /// AssignedMaxMarks and ConvertNoInto are text; parse them before any arithmetic on marks.
        /// </summary>
        public string AssignedMaxMarks { get; set; }
        public string ConvertNoInto { get; set; }
        public int ExamSemiToolId { get; set; }
        /// <summary>
        /// Request holds further scholasticMasterBO objects, so one instance can carry a batch of
        /// items of its own type; each nested item has its own Request, and nothing limits the
        /// depth.
        /// </summary>
        public List<scholasticMasterBO> Request { get; set; }

        /// <summary>
        /// ScholasticStudentsMarksList1, ScholasticStudentsMarksList, Top5, Last5 and AllStudent
        /// share one element type but are separate lists; nothing here fills one from another or
        /// caps Top5 or Last5 at five rows.
        /// </summary>
        public List<ScholasticStudentsMarksList> ScholasticStudentsMarksList1 { get; set; }
        public List<GetStudentDetails> GetStudentDetailsList { get; set; }
        public List<CoscholasticList1> CoscholasticList { get; set; }

        public List<ScholasticStudentsMarksList> ScholasticStudentsMarksList { get; set; }
        public List<ScholasticStudentsMarksList> Top5 { get; set; }
        public List<ScholasticStudentsMarksList> Last5 { get; set; }
        public List<ScholasticStudentsMarksList> AllStudent { get; set; }
        public List<ScholasticHeaderList> ScholasticHeaderList { get; set; }
        public List<ScholasticMarksList> ScholasticMarksList { get; set; }
        public List<StudentsMarksList> StudentsMarksList { get; set; }

        public List<DisciplineMarksList> DisciplineMarksList { get; set; }

        public List<GradeSubjectMarksList> GradeSubjectMarksList { get; set; }

        public List<RemarksList> RemarksList { get; set; }
        public List<ResultList> ResultList { get; set; }

        public List<SchoolMasterList> SchoolMasterList { get; set; }

        /// <summary>
        /// DTScholasticMarksList and dtaScholasticString are strings held apart from the typed
        /// ScholasticMarksList list.
        /// </summary>
        public string DTScholasticMarksList { get; set; }
        public string SubTermName { get; set; }
        public string Action { get; set; }

        /// <summary>
        /// ClassIdSectionIdLockStatus, ScholasticEvaluationLockingList and LockUnLockList are three
        /// independent lists; updating one leaves the others as they were.
        /// </summary>
        public List<ClassIdSectionIdLockStatus> ClassIdSectionIdLockStatus { get; set; }

        public List<ScholasticEvaluationLockingList> ScholasticEvaluationLockingList { get; set; }

        public List<LockUnLockList> LockUnLockList { get; set; }
        public List<ScholasticAssignedToolsList> ScholasticAssignedToolsList { get; set; }

        public List<AllCompileToollist> AllCompileToollist { get; set; }

        public List<AllCompileList> AllCompileList { get; set; }
        public List<ApplicationListBO> ApplicationListBO { get; set; }
        public List<ApplicationDetailListBO> ApplicationDetailListBO { get; set; }
    }
    /// <summary>
    /// responseObject holds hub objects and responseObjects a list of a different element type, the
    /// names differing only by a final s. RecordCount is set on its own and need not match either
    /// list's Count.
    /// </summary>
    public class ResponsescholasticMasterBO
    {
        public List<scholasticMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
        public List<ClasswiseSection> responseObjects { get; set; }
    }
    /// <summary>
    /// Compiled mark row in which every property but assignedSubjects is a string, ids and flags
    /// included, so any field may be null or empty and numeric comparisons need parsing first.
    /// </summary>
    public class CompileListMarksList
    {
        public string ExamSemiToolName { get; set; }
        public string ExamSemiToolId { get; set; }
        /// <summary>
        /// RegistrationNox and RegistrationNoix are two distinct properties, each null until set.
        /// </summary>
        public string RegistrationNox { get; set; }
        public string RegistrationNoix { get; set; }
        public string SRNNo { get; set; }
        public string Gender { get; set; }
        public string BranchId { get; set; }
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string MobileNo1 { get; set; }
        public string ImagePath { get; set; }
        public string SubjectName { get; set; }
        public string SubjectId { get; set; }
        public string SubSubject { get; set; }
        public string SubSubjectId { get; set; }
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public string CommonMasterCode { get; set; }
        public string CommonMasterValueCode { get; set; }
        public string TestType { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string TermName { get; set; }
        public string MaxMarks { get; set; }
        public string MarksObtain { get; set; }
        public string AssignedMaximumMarks { get; set; }
        public string UploadDate { get; set; }
        public string AadharNumber { get; set; }
        public string DOB { get; set; }
        public string BloodGroup { get; set; }
        public string Height { get; set; }
        public string Weight { get; set; }
        public string RemarksTerm1 { get; set; }
        public string CBSESubjectCode { get; set; }
        public string Additional { get; set; }

        /// <summary>
        /// IsOptional, IsAdditional and IsCompulsory are text here but ints on
        /// ScholasticStudentsMarksList, so copying between the two row types needs a conversion for
        /// each flag.
        /// </summary>
        public string IsOptional { get; set; }

        public string IsAdditional { get; set; }
        public string IsCompulsory { get; set; }

        /// <summary>
        /// SectionRank and ClassRank are text, unlike the int Rank_In_Section and Rank_In_Class of
        /// ClassRankBO; as text, "10" sorts before "2".
        /// </summary>
        public string SectionRank { get; set; }

        public string ClassRank { get; set; }
        /// <summary>
        /// assignedSubjects is the only int in this class and defaults to 0.
        /// </summary>
        public int assignedSubjects { get; set; }
        public string ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamCategory { get; set; }
        public string ExamToolName { get; set; }
        public string ExamToolId { get; set; }
        public string AssignExamToolId { get; set; }


    }
    /// <summary>
    /// Row keyed by int ids for exam, class, subject, sub-subject, student and tools, with the
    /// result held as MarksObtain text.
    /// </summary>
    public class CoscholasticList1
    {
        public int Id { get; set; }
        public string ExamName { get; set; }
        public int CommonMasterCode { get; set; }
        public int CommonMasterValueCode { get; set; }
        public int ClassId { get; set; }
        public int SubjectId { get; set; }
        public int SubSubjectId { get; set; }
        public string SubSubject { get; set; }
        public string SubjectName { get; set; }
        public string CommonMasterValueName { get; set; }
        public string ClassName { get; set; }
        public string TermName { get; set; }
        public string UploadDate { get; set; }
        /// <summary>
        /// IsActive is text, not a bool, so any string, including null, is accepted.
        /// </summary>
        public string IsActive { get; set; }
        public int StudentId { get; set; }
        public int SectionId { get; set; }

        public int ExamId { get; set; }
        public string ExamCategory { get; set; }

        public string ExamToolName { get; set; }

        public int ExamToolId { get; set; }
        public int AssignExamToolId { get; set; }
        public string MarksObtain { get; set; }
    }
    /// <summary>
    /// Per-student, per-subject mark row where MaxMarks is an int but MarksObtain, Total and
    /// Percentage are strings; a percentage such as 45 of 50 giving 90 must be worked out after
    /// parsing MarksObtain, since nothing here computes it.
    /// </summary>
    public class ScholasticMarksList
    {
        public string Term { get; set; }
        public int SectionId { get; set; }
        public string Percentage { get; set; }
        public string Total { get; set; }

        public int ExamSemiToolId { get; set; }

        public int AssignExamSemiToolId { get; set; }

        public int StudentId { get; set; }

        public int SubjectId { get; set; }

        public string SubjectName { get; set; }

        public int MaxMarks { get; set; }

        public string MarksObtain { get; set; }

        public string TestType { get; set; }

        public string CommonMasterValueCode { get; set; }

        public int ClassId { get; set; }

        public int ExamId { get; set; }

        public int ExamToolId { get; set; }

        public int AssignExamToolId { get; set; }

        public string Session { get; set; }

        public int BranchId { get; set; }

        public int CreatedBy { get; set; }

        public int SemiAttributeId { get; set; }

        public int DescriptiveId { get; set; }
        /// <summary>
        /// The Academic fields, ExamType and AttempNo appear on ScholasticStudentsMarksList with
        /// the same names and types, so these values copy across without conversion.
        /// </summary>
        public int AcademicClassId { get; set; }
        public int AcademicSectionId { get; set; }
        public int AcadmicSemesterNo { get; set; }
        public int AcademicSubjectID { get; set; }
        public string ExamType { get; set; }
        public int AttempNo { get; set; }

    }
    /// <summary>
    /// Carries both the id and the name for branch, class and section; nothing here checks that a
    /// name matches its id.
    /// </summary>
    public class GetStudentDetails
    {

        public string StudentName { get; set; }

        public string Session { get; set; }

        public int BranchId { get; set; }
        public string BranchName { get; set; }

        public int StudentId { get; set; }

        public int ClassId { get; set; }

        public string ClassName { get; set; }

        public string SectionName { get; set; }

        public int SectionId { get; set; }
        public string MobileNo { get; set; }
    }
    /// <summary>
    /// Widest student row: identity, family, contact and physical details sit beside subject, exam
    /// and tool ids and marks, so a list of these can hold one row per student for each subject or
    /// tool.
    /// </summary>
    public class ScholasticStudentsMarksList
    {
        /// <summary>
        /// IsLocked is an int here, while ClassIdSectionIdLockStatus and LockUnLockList use bool.
        /// </summary>
        public int IsLocked { get; set; }
        public string FatherJob { get; set; }
        public string MotherJob { get; set; }
        public string Guardian1Name { get; set; }
        public string Guardian1Relation { get; set; }
        /// <summary>
        /// Boys, Girls, EWSStudent and TotalStudent are separate ints; nothing here requires
        /// TotalStudent to equal Boys plus Girls.
        /// </summary>
        public int Boys { get; set; }
        public int Girls { get; set; }
        public int EWSStudent { get; set; }
        public int TotalStudent { get; set; }
        public string percentageBetween { get; set; }
        public string Percentage { get; set; }
        public string UpdatedOn { get; set; }
        public string StaffName { get; set; }
        public int CreatedBy { get; set; }

        public string HouseName { get; set; }

        public string ExamSemiToolName { get; set; }

        public int ExamSemiToolId { get; set; }

        public string RegistrationNox { get; set; }

        public string RegistrationNoix { get; set; }
        public string SRNNo { get; set; }

        public string ApaarId { get; set; }
        /// <summary>
        /// PermanentEducationNum is a long, so values above int.MaxValue (2,147,483,647) fit; it
        /// defaults to 0 when unset.
        /// </summary>
        public long PermanentEducationNum { get; set; }

        /// <summary>
        /// Gender is an int here but a string on CompileListMarksList.
        /// </summary>
        public int Gender { get; set; }

        public int BranchId { get; set; }

        public int StudentId { get; set; }

        public string StudentName { get; set; }

        public string FatherName { get; set; }

        public string MotherName { get; set; }

        public string AdmissionNumber { get; set; }

        public string RollNo { get; set; }

        public string MobileNo1 { get; set; }

        public string ImagePath { get; set; }

        public string SubjectName { get; set; }

        public int SubjectId { get; set; }

        public string SubSubject { get; set; }

        public int SubSubjectId { get; set; }

        public int ClassId { get; set; }

        public int SectionId { get; set; }

        public int CommonMasterCode { get; set; }

        public int CommonMasterValueCode { get; set; }

        public string TestType { get; set; }

        public string ClassName { get; set; }

        public string SectionName { get; set; }

        public string TermName { get; set; }

        /// <summary>
        /// MaxMarks, MarksObtain and AssignedMaximumMarks are all text; parse them before adding or
        /// comparing, because as text "100" sorts before "99".
        /// </summary>
        public string MaxMarks { get; set; }

        public string MarksObtain { get; set; }

        public string AssignedMaximumMarks { get; set; }

        public string UploadDate { get; set; }
        public string AadharNumber { get; set; }

        public string DOB { get; set; }
        public string BloodGroup { get; set; }

        public string Height { get; set; }

        public string Weight { get; set; }

        public string RemarksTerm1 { get; set; }
        public string CBSESubjectCode { get; set; }
        public string Additional { get; set; }

        /// <summary>
        /// These flags are ints, so any integer is accepted and an unset flag reads as 0.
        /// </summary>
        public int IsOptional { get; set; }

        public int IsAdditional { get; set; }
        public int IsCompulsory { get; set; }

        public string SectionRank { get; set; }

        /// <summary>
        /// SectionRank and ClassRank are text here too, matching CompileListMarksList, so they copy
        /// across without conversion.
        /// </summary>
        public string ClassRank { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }

        public string ExamMonth { get; set; }
        public string ExamCategory { get; set; }

        public string ExamToolName { get; set; }

        public int ExamToolId { get; set; }
        public int AssignExamToolId { get; set; }
        public string AddressLine1 { get; set; }
        /// <summary>
        /// The Academic fields default to 0 when unset, as every int does on these rows.
        /// </summary>
        public int AcademicClassId { get; set; }
        public int AcademicSectionId { get; set; }
        public int AcadmicSemesterNo { get; set; }
        public int AcademicSubjectID { get; set; }
        public string ExamType { get; set; }
        public int AttempNo { get; set; }
    }
    /// <summary>
    /// All-string row holding the fields of CompileToollist except AssignedMaximumMarks and
    /// AssignExamToolId.
    /// </summary>
    public class CompilesubjectToolcount
    {
        public string ExamSemiToolName { get; set; }
        public string ExamSemiToolId { get; set; }
        public string SubjectId { get; set; }
        public string ClassId { get; set; }
        public string SubjectName { get; set; }
        public string ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamToolName { get; set; }
        public string ExamToolId { get; set; }
    }
    /// <summary>
    /// All-string tool row; its property names match ScholasticAssignedToolsList, where the ids are
    /// ints.
    /// </summary>
    public class CompileToollist
    {
        public string ExamSemiToolName { get; set; }
        public string ExamSemiToolId { get; set; }
        public string SubjectId { get; set; }
        public string ClassId { get; set; }
        public string AssignedMaximumMarks { get; set; }
        public string SubjectName { get; set; }
        public string ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamToolName { get; set; }
        public string ExamToolId { get; set; }
        public string AssignExamToolId { get; set; }


    }
    /// <summary>
    /// Header row naming an exam and tool within a class and subject; the ids are ints while
    /// AssignedMaxMarks is text.
    /// </summary>
    public class ScholasticHeaderList
    {
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamToolName { get; set; }
        public int ExamToolId { get; set; }
        public int AssignExamToolId { get; set; }
        public int ClassId { get; set; }
        public int SubjectId { get; set; }
        public string AssignedMaxMarks { get; set; }
    }
    /// <summary>
    /// Same property names as CompileToollist, but every id is an int here, so rows copied across
    /// need each id parsed, and a blank id string fails to parse.
    /// </summary>
    public class ScholasticAssignedToolsList
    {
        public string ExamSemiToolName { get; set; }
        public int ExamSemiToolId { get; set; }
        public int SubjectId { get; set; }
        public int ClassId { get; set; }
        public string AssignedMaximumMarks { get; set; }
        public string SubjectName { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamToolName { get; set; }
        public int ExamToolId { get; set; }
        public int AssignExamToolId { get; set; }
    }

    /// <summary>
    /// GradeTerm1 and GradeTerm2 are two separate grade strings on one row, beside TermName and
    /// MarksObtain; nothing here ties them to TermName.
    /// </summary>
    public class GradeSubjectMarksList
    {
        public string ExamName { get; set; }
        public int StudentId { get; set; }

        public string StudentName { get; set; }

        public string FatherName { get; set; }

        public string AdmissionNumber { get; set; }

        public string RollNo { get; set; }

        public string MobileNo1 { get; set; }

        public string ImagePath { get; set; }
        public int ClassId { get; set; }

        public int SectionId { get; set; }

        public int CommonMasterCode { get; set; }

        public int CommonMasterValueCode { get; set; }

        public string CommonMasterValueName { get; set; }
        public string GradeTerm1 { get; set; }
        public string GradeTerm2 { get; set; }

        public string ClassName { get; set; }

        public string SectionName { get; set; }

        public string TermName { get; set; }

        public string MarksObtain { get; set; }

        public string UploadDate { get; set; }
        public int ExamId { get; set; }
        public string ExamCategory { get; set; }

        public string ExamToolName { get; set; }

        public int ExamToolId { get; set; }
        public int AssignExamToolId { get; set; }
    }

    /// <summary>
    /// Shares most of its fields with GradeSubjectMarksList but has no term grades and adds Marks.
    /// </summary>
    public class DisciplineMarksList
    {
        public string ExamName { get; set; }
        public int StudentId { get; set; }

        public string StudentName { get; set; }

        public string FatherName { get; set; }

        public string AdmissionNumber { get; set; }

        public string RollNo { get; set; }

        public string MobileNo1 { get; set; }

        public string ImagePath { get; set; }
        public int ClassId { get; set; }

        public int SectionId { get; set; }

        public int CommonMasterCode { get; set; }

        public int CommonMasterValueCode { get; set; }

        public string CommonMasterValueName { get; set; }

        public string ClassName { get; set; }

        public string SectionName { get; set; }

        public string TermName { get; set; }

        /// <summary>
        /// Marks and MarksObtain are separate strings on this row; setting one leaves the other
        /// null.
        /// </summary>
        public string Marks { get; set; }

        public string UploadDate { get; set; }
        public int ExamId { get; set; }
        public string ExamCategory { get; set; }

        public string ExamToolName { get; set; }

        public int ExamToolId { get; set; }
        public int AssignExamToolId { get; set; }
        public string MarksObtain { get; set; }
    }
    /// <summary>
    /// Branch header data in which every property, BranchId included, is a string.
    /// </summary>
    public class SchoolMasterList
    {
        public string BranchId { get; set; }
        public string DisplayBranchName { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        public string AffiliationNo { get; set; }
        public string SchoolCode { get; set; }
        public string EmailId { get; set; }
        public string WebsiteUrl { get; set; }
        public string BranchLogo { get; set; }
        public string Palace { get; set; }
        public string Releasingdate { get; set; }
        public string TeacherSignaturePath { get; set; }
    }
    /// <summary>
    /// IsLockecd (a string) and IsLocked (a bool) are separate properties; setting one does not
    /// change the other, and IsLocked defaults to false when unset.
    /// </summary>
    public class ClassIdSectionIdLockStatus
    {
        public int BranchId { get; set; }
        public string Session { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int ExamId { get; set; }
        public string IsLockecd { get; set; }
        public int CreatedBy { get; set; }
        public bool IsLocked { get; set; }
    }
    /// <summary>
    /// Every property here is a string, ClassId and SectionId included, unlike the int ids of
    /// ClassIdSectionIdLockStatus.
    /// </summary>
    public class ScholasticEvaluationLockingList
    {
        public string ClassId { get; set; }
        public string ClassName { get; set; }
        public string SectionId { get; set; }
        public string SectionName { get; set; }
        public string TermName { get; set; }
        public string SubTermName { get; set; }
        public string IsLockecd { get; set; }
        public string UploadDate { get; set; }
    }
    /// <summary>
    /// SubjectId and SubjectID differ only in letter case; C# treats them as two properties, each
    /// defaulting to 0, so setting one leaves the other unchanged.
    /// </summary>
    public class LockUnLockList
    {
        public string ExamToolName { get; set; }
        public int ExamToolId { get; set; }
        public int SubjectId { get; set; }
        public int SubjectID { get; set; }
        public string SubjectName { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public string ClassId { get; set; }
        public string ClassName { get; set; }
        public string SectionId { get; set; }
        public string SectionName { get; set; }
        public string TermName { get; set; }
        public string SubTermName { get; set; }
        public bool IsLocked { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string UploadDate { get; set; }
        /// <summary>
        /// CreatedBy is text here but an int on scholasticMasterBO, ScholasticMarksList and
        /// ClassIdSectionIdLockStatus.
        /// </summary>
        public string CreatedBy { get; set; }
    }
    /// <summary>
    /// RemarksList and ResultList declare the same nine properties with the same types, yet they
    /// are distinct types, so a list of one cannot be assigned to the other without mapping each
    /// row.
    /// </summary>
    public class RemarksList
    {
        public int BranchId { get; set; }
        public string Session { get; set; }
        public string ExamName { get; set; }
        public int ExamId { get; set; }
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public int StudentId { get; set; }
        public string MarksObtain { get; set; }
        public string ExamCategory { get; set; }
    }
    public class ResultList
    {
        public int BranchId { get; set; }
        public string Session { get; set; }
        public string ExamName { get; set; }
        public int ExamId { get; set; }
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public int StudentId { get; set; }
        public string MarksObtain { get; set; }
        public string ExamCategory { get; set; }
    }
    /// <summary>
    /// Every property is text, and each one appears with the same name and type on
    /// CompileListMarksList, so those rows map onto this one without conversion.
    /// </summary>
    public class AllCompileList
    {
        public string BranchId { get; set; }
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string MarksObtain { get; set; }
        public string ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamCategory { get; set; }
        public string ExamToolName { get; set; }
        public string ExamToolId { get; set; }
        public string AssignExamToolId { get; set; }
    }
    /// <summary>
    /// Exam and tool names and ids per class, all held as text.
    /// </summary>
    public class AllCompileToollist
    {
        public string ClassId { get; set; }
        public string ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamToolName { get; set; }
        public string ExamToolId { get; set; }
    }

    /// <summary>
    /// Name and id pair; the id defaults to 0 and the name to null.
    /// </summary>
    public class Squadron
    {
        public string SquadronName { get; set; } 
        public int SquadronId { get; set; } 
    }
    /// <summary>
    /// Per-student row that nests its subjects; SubjectLists has no initializer, so it is null
    /// until assigned.
    /// </summary>
    public class ScholasticStudentsMarksListApp
    {
        public int StudentId { get; set; }

        public string StudentName { get; set; }

        public string FatherName { get; set; }

        public string MotherName { get; set; }

        public string AdmissionNumber { get; set; }

        public string RollNo { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }

        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string ExamName { get; set; }

        public int ExamId { get; set; }
        public List<SubjectList> SubjectLists { get; set; }

    }
    public class SubjectList
    {
        /// <summary>
        /// Each SubjectList carries its own StudentId; nothing here makes it match the parent
        /// ScholasticStudentsMarksListApp.StudentId, and the marks are text.
        /// </summary>
        public int StudentId { get; set; }
        public string SubjectName { get; set; }
        public string MaximumMarks { get; set; }
        public string MarksObtain { get; set; }
        public int SubjectId { get; set; }
    }
    /// <summary>
    /// Unlike the other rows, AssignedMaxMarks and MarksObtain are ints here, so text marks from
    /// other rows must be parsed, and an unset mark reads as 0.
    /// </summary>
    public class SubjectDetailList
    {
        public string ExamToolName { get; set; }
        public int AssignedMaxMarks{ get; set; }
        public int MarksObtain { get; set; }
    }

}
