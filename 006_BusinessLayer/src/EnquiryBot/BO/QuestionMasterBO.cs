/*
 * Holds one question with its answer, the parent question's text, and int links to a parent
 * question, a child question and a relation. The class has no logic, so nothing checks that those
 * ids point at existing questions.
 */
namespace BusinessLayer.EnquiryBot.BO
{
    public class QuestionMasterBO
    {
        public string Action { get; set; }
        public string Answer { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int ChildQuestionId { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public string ParentQuestion { get; set; }
        public int ParentQuestionId { get; set; }
        public string Question { get; set; }
        public int QuestionId { get; set; }
        public int RelationId { get; set; }
        public string UserName { get; set; }
    }
}
