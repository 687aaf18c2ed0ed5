using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Result flag is int, not bool; its list type is declared elsewhere in the namespace.
    /// </summary>
    public class QuizStudents 
    {
        public int IsResultDeclare { get; set; }
        public List<QuizStudentsList> QuizStudentsList { get; set; }
    }
}
