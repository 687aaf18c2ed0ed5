/*
 * Shapes for staff leave requests. StaffLeaveBO carries the action, leave and staff ids, status
 * and remarks, plus a list of leave rows. ResponseStaffLeaveBO wraps a list of those requests with
 * a code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.School.BO
{
    public class StaffLeaveBO
    {
        public string Action { get; set; }
        public int LeaveId { get; set; }
        /// <summary>
        /// Nullable, so "no canceller" stays distinct from an id of 0.
        /// </summary>
        public int? CancelBy { get; set; }
        public int AdminId { get; set; }
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string LeaveStatusRemarks { get; set; }
        public string Status { get; set; }
        public List<StaffLeaveList> StaffLeaveList { get; set; }
    }

    public class ResponseStaffLeaveBO
    {
        public List<StaffLeaveBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class StaffLeaveList
    {
        /// <summary>
        /// Every date here is a plain string, so this type neither enforces nor parses any date
        /// format.
        /// </summary>
        public string ApplyDate { get; set; }
        public int LeaveId { get; set; }
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public string FromDate { get; set; }
        public string Todate { get; set; }
        public string Daytype { get; set; }
        public string LeaveDuration { get; set; }
        public string LeaveStatus { get; set; }
        public string Remarks { get; set; }
        public string ApprovedBy { get; set; }
        public string ApprovedRemarks { get; set; }
        public string ApprovedDate { get; set; }
        public string StaffName { get; set; }
        public string FatherName { get; set; }
        public string DesignationName { get; set; }
        public string StaffCategory { get; set; }
        public string MobileNo1 { get; set; }
        /// <summary>
        /// AdminId and CancelBy are strings here but int and int? on StaffLeaveBO, so moving values
        /// between the two needs explicit conversion.
        /// </summary>
        public string AdminId { get; set; }
        public string AdminName { get; set; }
        public string CancelDate { get; set; }
        public string CancelBy { get; set; }
        public string Attachment { get; set; }
        public string AttachmentType { get; set; }
    }
}
