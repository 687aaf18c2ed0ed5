/*
 * Holds one entry of a subject-wise topper list: the student, subject, exam, class, section, term,
 * position and roll number.
 */
namespace BusinessLayer.Reportcard.BO
{
    public class SubjectWiseTopperList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        /// <summary>
        /// MarksObtain and Position are strings, so any ordering by them compares text, not
        /// numbers.
        /// </summary>
        public string MarksObtain { get; set; }

        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string ExamId { get; set; }


        /// <summary>
        /// ClassID and ExamId are strings, while StudentId and SubjectId are ints.
        /// </summary>
        public string ClassID { get; set; }
        public string Term { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }

        public string Position { get; set; }
        public string RollNo { get; set; }
    }
}
