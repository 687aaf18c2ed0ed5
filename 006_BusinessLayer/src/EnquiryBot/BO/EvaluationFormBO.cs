/*
 * Holds staff-evaluation data: criteria, grades, evaluation windows, decisions and per-staff staff
 * details, each with a matching Response envelope of list, code, message and count.
 * StaffEvaluationDetailsBO is the one nested shape. It is a batch header holding a list of
 * EvaluationdetailsRecord rows, each pairing one staff member and one criterion with a grade. No
 * class here computes marks or checks that an id refers to an existing record; that is left to
 * whatever fills and reads these objects.
 */
using System.Collections.Generic;

namespace BusinessLayer.EnquiryBot.BO
{
    public class EvaluationFormBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int CriteriaId { get; set; }
        public string CriteriaName { get; set; }
        public int DisplayOrder { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public int SchoolId { get; set; }
        /// <summary>
        /// CreatedBy is an int here but UpdatedBy is a string, so the two audit users use different
        /// types in the same record.
        /// </summary>
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
    public class EvaluationGradeBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string GradeCode { get; set; }
        public int GradeId { get; set; }
        public string GradeName { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// Marks is an int, so a grade carries whole marks only.
        /// </summary>
        public int Marks { get; set; }
        public int SchoolId { get; set; }
        public string UpdatedBy { get; set; }
    }
    public class EvaluationWindowBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string EvaluationWindow { get; set; }
        /// <summary>
        /// Both window bounds are strings. Nothing here checks that either one parses as a date or
        /// that the start comes before the end. EvaluationWindow and WindowStatus are separate text
        /// fields and are not derived from the two bounds.
        /// </summary>
        public string EvaluationWindowEnd { get; set; }
        public string EvaluationWindowStart { get; set; }
        public int Id { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
        public string WindowStatus { get; set; }
    }
    public class EvaluationDecisionBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int DecisionMarks { get; set; }
        public string DecisionName { get; set; }
        public int Id { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public int SchoolId { get; set; }
        public string UpdatedOn { get; set; }
    }
    public class StaffDetailsBO
    {
        public string Action { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int BranchId { get; set; }
        public int CategoryId { get; set; }
        public int Count { get; set; }
        public int CriteriaId { get; set; }
        public int DecisionId { get; set; }
        public string DesignationName { get; set; }
        public int DurationId { get; set; }
        public string FatherName { get; set; }
        public string Gender { get; set; }
        public int GradeId { get; set; }
        public string HusbandName { get; set; }
        public string ImagePath { get; set; }
        public int IsActive { get; set; }
        public string Marks { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string MotherName { get; set; }
        /// <summary>
        /// Marks and Percentage are strings while TotalMarks is an int. A percentage such as 87.5
        /// therefore keeps whatever text it was given, and nothing here recomputes it from Marks
        /// and TotalMarks.
        /// </summary>
        public string Percentage { get; set; }
        public string Remarks { get; set; }
        public string StaffCategory { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int TotalMarks { get; set; }
    }
    public class StaffEvaluationDetailsBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int DecisionId { get; set; }
        public int EvaluationDurationId { get; set; }
        /// <summary>
        /// This list is null until assigned. Each record carries its own StaffId, so one batch can
        /// hold several staff members. Each record also has its own Remarks, separate from the
        /// batch-level Remarks.
        /// </summary>
        public List<EvaluationdetailsRecord> EvaluationdetailsRecordList { get; set; }
        public string Remarks { get; set; }
        public int SchoolId { get; set; }
    }
    /// <summary>
    /// Holds no branch, school or creator fields; those exist only once, on the enclosing
    /// StaffEvaluationDetailsBO.
    /// </summary>
    public class EvaluationdetailsRecord
    {
        public int StaffId { get; set; }
        public int CriteriaId { get; set; }
        public int GradeId { get; set; }
        public string Remarks { get; set; }
    }

    public class ResponseEvaluationFormBO
    {
        public List<EvaluationFormBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseEvaluationGradeBO
    {
        public List<EvaluationGradeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseEvaluationWindowBO
    {
        public List<EvaluationWindowBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseEvaluationDecisionBO
    {
        public List<EvaluationDecisionBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseStaffDetailsBO
    {
        public List<StaffDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Has no responseObject, so this reply carries only the code, the message and the count.
    /// </summary>
    public class ResponseStaffEvaluationDetailsBO
    {
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
