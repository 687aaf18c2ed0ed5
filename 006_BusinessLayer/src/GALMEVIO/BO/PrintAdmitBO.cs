/*
 * Groups integer branch, class, section and exam ids and a string student id with two detail
 * lists. Neither list is created here, so both stay null until a caller assigns them.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class PrintAdmitBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int ExamId { get; set; }
        public string StudentId { get; set; }
        public List<StudentDetailsList> StudentDetailsList { get; set; }
        public List<SubjectDateList> SubjectDateList { get; set; }
    }
}
