/*
 * Holds one re-exam application in a list: the student and parents, contact details, current and
 * academic class and section, the exam and failed exam, the sessions, status, application times
 * and the subject count. It carries data only.
 */
namespace BusinessLayer.Reportcard.BO
{
    public class ApplicationListBO
    {
        /// <summary>
        /// The academic class, section and semester ids are kept apart from CurrentClassId and
        /// SectionId, so an application can show both class placements.
        /// </summary>
        public int AcadmicClassId { get; set; }
        public int AcadmicSectionId { get; set; }
        public int AcadmicSemesterNo { get; set; }
        public string AcademicClassName { get; set; }
        public string AcademicSectionName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ApplicationNo { get; set; }
        public string ApplicationType { get; set; }
        /// <summary>
        /// AppliedOn and SubmittedOn are text, not DateTime, so they are shown exactly as supplied.
        /// </summary>
        public string AppliedOn { get; set; }
        public int ApllicationId { get; set; }
        public int BranchId { get; set; }
        public string ClassName { get; set; }
        public int CurrentClassId { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamSession { get; set; }
        public int FailedExamId { get; set; }
        public string FatherName { get; set; }

        public string MobileNo1 { get; set; }
        public string MotherName { get; set; }
        public int SchoolId { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string Session { get; set; }
        public string Status { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string SubmittedOn { get; set; }
        /// <summary>
        /// TotalSubjects is a plain count, with no list of subjects attached to this type.
        /// </summary>
        public int TotalSubjects { get; set; }
    }
}
