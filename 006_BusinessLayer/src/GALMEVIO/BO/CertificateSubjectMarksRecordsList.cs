/*
 * Holds one student's certificate record: branch, class, section and student keys, the issue
 * details, and subject marks laid out in six fixed numbered slots instead of a collection. Every
 * text field is a plain string, including the marks and the dates, so no numeric or date format is
 * enforced here.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class CertificateSubjectMarksRecordsList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public string RefNo { get; set; }
        public string Term { get; set; }
        public string Session { get; set; }
        /// <summary>
        /// Each slot N is the triple SrNoN, SubjectN and MarksN, so a seventh subject has no place
        /// without new members.
        /// </summary>
        public string SrNo1 { get; set; }
        public string Subject1 { get; set; }
        public string Marks1 { get; set; }
        public string SrNo2 { get; set; }
        public string Subject2 { get; set; }
        public string Marks2 { get; set; }
        public string SrNo3 { get; set; }
        public string Subject3 { get; set; }
        public string Marks3 { get; set; }
        public string SrNo4 { get; set; }
        public string Subject4 { get; set; }
        public string Marks4 { get; set; }
        public string SrNo5 { get; set; }
        public string Subject5 { get; set; }
        public string Marks5 { get; set; }
        public string SrNo6 { get; set; }
        public string Subject6 { get; set; }
        public string Marks6 { get; set; }
        public string CertificateType { get; set; }
        public string DateofIssue { get; set; }
        public string CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }

    }
}
