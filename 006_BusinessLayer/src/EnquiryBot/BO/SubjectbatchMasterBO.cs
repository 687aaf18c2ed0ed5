/*
 * Holds assignments of students to subject batches within a class and section, plus a Response
 * envelope. Batch, class, section and subject ids are ints, but StudentId and StudentIds are
 * strings. Any multi-student format in StudentIds is therefore set by whoever fills it, not by
 * this class.
 */
using System.Collections.Generic;

namespace BusinessLayer.EnquiryBot.BO
{
    public class SubjectbatchMasterBO
    {
        public string Action { get; set; }
        public string AdmissionNumber { get; set; }
        public int AssignId { get; set; }
        public int BatchId { get; set; }
        public string BatchName { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// RollNo is text, so roll numbers with leading zeros or letters are kept as given.
        /// </summary>
        public string RollNo { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string StudentId { get; set; }
        public string StudentIds { get; set; }
        public string StudentName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }

    public class ResponseSubjectbatchMasterBO
    {
        public List<SubjectbatchMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
