/*
 * Holds call-follow-up records, topic, call-status, priority and lead-stage entries, and assigned
 * enquiry follow-ups as plain property bags with no logic. Each Response class wraps a list of one
 * of these shapes in a result envelope: the list in responseObject, plus a text responseCode, a
 * message and a RecordCount. Nothing here fills, checks or links the values, so their content
 * depends entirely on whatever populates them. The Action string present on most request shapes is
 * carried along unchanged.
 */
using System.Collections.Generic;

namespace BusinessLayer.EnquiryBot.BO
{
    /// <summary>
    /// All dates and times, including CallDatetime, FromDate, ToDate, NextDate and the audit
    /// stamps, are held as strings. Nothing parses or checks their format here, so even an empty
    /// string passes through unchanged. The int ids default to 0 when left unset, so in the object
    /// an unset id and an explicit 0 look the same.
    /// </summary>
    public class CallWiseRefranceBO
    {
        public string Action { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AdmissionNumber { get; set; }
        public int BranchId { get; set; }
        public string CallDatetime { get; set; }
        public int CallRefranceId { get; set; }
        public string CallRemarks { get; set; }
        public string CallStatus { get; set; }
        public int CallStatusId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string FatherName { get; set; }
        public string FollowUp { get; set; }
        public string FromDate { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// IsActive is a string in this class but an int in the topic, status and priority classes
        /// below. Copying a value between these shapes needs a conversion in one direction or the
        /// other.
        /// </summary>
        public string IsActive { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string NextDate { get; set; }
        public string ParentsResponse { get; set; }
        public int PriorityId { get; set; }
        public string PriorityName { get; set; }
        public int SafeGuardId { get; set; }
        public string SafeGuardRemarks { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string StaffName { get; set; }
        public string Status { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string ToDate { get; set; }
        public string Topic { get; set; }
        /// <summary>
        /// Topic, TopicId and TopicName are three independent fields, and nothing keeps the name in
        /// step with the id.
        /// </summary>
        public int TopicId { get; set; }
        public string TopicName { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
        /// <summary>
        /// Unlike every other property in the class, this name starts in lower case. It is a single
        /// string, so one record holds one attachment value.
        /// </summary>
        public string attachment { get; set; }
    }
    public class TopicListBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// CreatedBy and UpdatedBy are ints here, while CallWiseRefranceBO keeps them as strings.
        /// </summary>
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public int SchoolId { get; set; }
        public int TopicId { get; set; }
        public string TopicName { get; set; }
        public int UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
    public class CallStatusBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string CallStatus { get; set; }
        public int CallStatusId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public int SchoolId { get; set; }
        public int UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
    public class PriorityListBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public int IsActive { get; set; }
        public int PriorityId { get; set; }
        public string PriorityName { get; set; }
        public int SchoolId { get; set; }
        public int UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
    public class AssignFollowUpBO
    {
        public string Action { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int BranchId { get; set; }
        public string ClassName { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string FatherName { get; set; }
        public int FollowUpId { get; set; }
        public string FromDate { get; set; }
        public string Gender { get; set; }
        public string IpAddress { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string MotherName { get; set; }
        public string NextFollowupDate { get; set; }
        public string Remarks { get; set; }
        public int SchoolId { get; set; }
        public int SrNo { get; set; }
        public string StaffName { get; set; }
        public int StageId { get; set; }
        public string StageName { get; set; }
        public int StudentEnquiryId { get; set; }
        public int StudentEnquiryNumber { get; set; }
        public string StudentName { get; set; }
        public string TestDate { get; set; }
        /// <summary>
        /// TestMarks is an int, so it holds whole marks only; a value such as 42.5 cannot be
        /// stored.
        /// </summary>
        public int TestMarks { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// TotalFollowUp is a string even though the ids around it are ints, so any count it
        /// carries arrives as text.
        /// </summary>
        public string TotalFollowUp { get; set; }
        public int UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
    public class LeadStageBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        /// <summary>
        /// DisplayOrder is stored only. Nothing here sorts by it or keeps it unique.
        /// </summary>
        public int DisplayOrder { get; set; }
        public string IpAddress { get; set; }
        public int SchoolId { get; set; }
        public int StageId { get; set; }
        public string StageName { get; set; }
        public int UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }

    /// <summary>
    /// responseObject starts as null. A response that never sets it holds null rather than an empty
    /// list. RecordCount is a separate int that defaults to 0, and nothing ties it to
    /// responseObject.Count.
    /// </summary>
    public class ResponseCallWiseRefranceBO
    {
        public List<CallWiseRefranceBO> responseObject { get; set; }
        /// <summary>
        /// The code is text, so callers compare strings such as "1" or "0" rather than numbers.
        /// </summary>
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseTopicListBO
    {
        public List<TopicListBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseCallStatusBO
    {
        public List<CallStatusBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponsePriorityListBO
    {
        public List<PriorityListBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseAssignFollowUpBO
    {
        public List<AssignFollowUpBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseLeadStageBO
    {
        public List<LeadStageBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
