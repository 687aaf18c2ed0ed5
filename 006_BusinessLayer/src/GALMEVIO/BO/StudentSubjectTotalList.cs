/*
 * Holds one student's marks and percentage for a subject within a given term, session, class,
 * section and branch. Every field is a string.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class StudentSubjectTotalList
    {
        public string StudentId { get; set; }
        public string classname { get; set; }
        public string Term{ get; set; }
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public string Session { get; set; }
        public string BranchId { get; set; }
        public string SubjectId { get; set; }
        public string Percentage { get; set; }
        public string Marks { get; set; }
    }
}
