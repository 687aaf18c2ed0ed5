/*
 * Describes one student's ranking result, with class and section ranks, percentage and marks.
 * Every property is a string, including the ranks, RollNo and marks, so sorting them as text would
 * put "10" before "9".
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class StudentRankList
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string ImagePath { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string ClassRank { get; set; }
        public string Percentage { get; set; }
        public string Marks { get; set; }
        public string SectionRank { get; set; }
    }
}
