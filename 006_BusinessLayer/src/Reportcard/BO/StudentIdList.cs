/*
 * Pairs a student id with an exam tool name as one row.
 */
namespace BusinessLayer.Reportcard.BO
{
    public class StudentIdList
    {
        public int studentId { get; set; }
        public string ExamToolName {get;set;}
    }
}
