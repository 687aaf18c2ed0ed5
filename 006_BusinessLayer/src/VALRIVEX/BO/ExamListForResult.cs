/*
 * Holds one exam's id and name, with its date range kept as strings.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class ExamListForResult
    {
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
