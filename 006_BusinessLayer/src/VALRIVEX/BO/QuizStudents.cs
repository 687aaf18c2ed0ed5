/*
 * QuizStudents pairs a result-declared flag with a list of QuizStudentsList rows. Each row gives a
 * student's family, school and class details along with quiz participation counters.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class QuizStudents 
    {
        public int IsResultDeclare { get; set; }
        public List<QuizStudentsList> QuizStudentsList { get; set; }
    }

    public class QuizStudentsList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string FatherJob { get; set; }
        public string MotherJob { get; set; }
        public string School { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public int Siblings { get; set; }
        public int TotalParticipation { get; set; }
        /// <summary>
        /// The attempt and winner markers are ints rather than bools, so callers compare them
        /// against numeric values.
        /// </summary>
        public int IsTodayAttempted { get; set; }
        public int IsYesterdayAttempted { get; set; }
        public int IsWinner { get; set; }
    }
}
