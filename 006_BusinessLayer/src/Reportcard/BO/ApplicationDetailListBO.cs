/*
 * Holds one subject entry of a re-exam application: the failed exam and subject, attempt number,
 * selection flag and fee, plus the student, exam and school it belongs to; it carries data only.
 */
namespace BusinessLayer.Reportcard.BO
{
    public class ApplicationDetailListBO
    {
        public string AcademicSubjectName { get; set; }
        public int AcadmicSubjectId { get; set; }
        public int ApplicationDetailId { get; set; }
        public int AttemptNo { get; set; }
        public string AttemptSubmSubjectName { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// CreatedOn is held as text, not DateTime, so it is passed through as given.
        /// </summary>
        public string CreatedOn { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public int FailedExamId { get; set; }
        public string FailedExamName { get; set; }
        public int FailedExamSubjectId { get; set; }
        public int FailedSubjectId { get; set; }
        /// <summary>
        /// Fees is a decimal, so amounts keep their fractional part.
        /// </summary>
        public decimal Fees { get; set; }
        public bool IsSelected { get; set; }
        public int ReApplicationId { get; set; }
        public int SchoolId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
    }
}
