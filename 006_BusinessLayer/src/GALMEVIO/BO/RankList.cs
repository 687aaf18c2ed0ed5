/*
 * Two flat records keyed by branch, class, section, exam and student ids. RankList carries
 * percentage, marks, term and attendance, and ReportCardResultDetailsList carries marks for one
 * subject. Every value is a string, so ordering marks needs parsing first: as text, "9" sorts
 * after "85".
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class RankList
    {
        public string BranchId { get; set; }
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public string ExamId { get; set; }
        public string StudentId { get; set; }
        public string Percentage { get; set; }
        public string Marks { get; set; }
        public string Term { get; set; }
        public string Attendance { get; set; }
    }
    public class ReportCardResultDetailsList
    {
        public string BranchId { get; set; }
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public string ExamId { get; set; }
        public string SubjectId { get; set; }
        public string StudentId { get; set; }
        public string MarksObtain { get; set; }
        public string Term { get; set; }
    }
}
