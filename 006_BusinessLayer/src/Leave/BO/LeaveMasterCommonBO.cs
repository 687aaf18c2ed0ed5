/*
 * Plain data holders for staff leave: a leave query, a leave type, an applied-leave count, a leave
 * application, a listed leave row with approval and cancel details, an admin approve/list request,
 * and a monthly leave sheet with its response wrapper. They have no logic. All dates travel as
 * strings, and nothing here parses or checks them.
 */
using System.Collections.Generic;

namespace BusinessLayer.Leave.BO
{
    public class LeaveMasterCommonBO
    {
       public int BranchId { get; set; }
        public int StaffId { get; set; }
        public int LeaveTypeId { get; set; }
        /// <summary>
        /// From and to dates are stored as strings, each next to its own status string, so any
        /// format rule has to be kept by whoever fills or reads them.
        /// </summary>
        public string FromDate { get; set; }
        public string FromDateStatus { get; set; }
        public string ToDate { get; set; }
        public string ToDateStatus { get; set; }
    }
    public class LeaveTypeList
    {
        public int Id { get; set; }
        public string LeaveTypeName { get; set; }
    }
    /// <summary>
    /// The count is a decimal rather than an int, so it can carry a value with a fractional part.
    /// </summary>
    public class LeaveApplyCount
    {
        public decimal LeaveCount { get; set; }
    }
    public class StaffCommonLeaveBO
    {
        public int LeaveTypeId { get; set; }
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public string FromDate { get; set; }
        public string FromDateStatus { get; set; }
        public string ToDate { get; set; }
        public string ToDateStatus { get; set; }
        public string LeaveDuration { get; set; }
        public string Reason { get; set; }
        public string Attachment { get; set; }
        public string AttachmentType { get; set; }
        public int CreatedBy { get; set; }
    }
    public class StaffCommonLeaveList
    {
        public string ApplyDate { get; set; }
        public int LeaveId { get; set; }
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        public string FromDate { get; set; }
        public string Todate { get; set; }
        public string FromDateStatus { get; set; }
        public string ToDateStatus { get; set; }
        public string LeaveDuration { get; set; }
        public string LeaveStatus { get; set; }
        public string LeaveType { get; set; }
        public string Remarks { get; set; }
        public string ApprovedBy { get; set; }
        public string ApprovedRemarks { get; set; }
        public string ApprovedDate { get; set; }
       public string StaffName { get; set; }
        public string FatherName { get; set; }
         public string DesignationName { get; set; }
        public string StaffCategory { get; set; }
        public string MobileNo1 { get; set; }
        public string AdminId { get; set; }
        public string AdminName { get; set; }
        public string CancelDate { get; set; }
        public string CancelBy { get; set; }
        public string Attachment { get; set; }
        public string AttachmentType { get; set; }
        /// <summary>
        /// These are plain int fields; nothing here limits them to 0 or 1.
        /// </summary>
        public int ShowBtnApprove { get; set; }
        public int ShowBtnCancel { get; set; }
    }
    public class StaffCommonLeaveAdminBO
    {
        public int StaffId { get; set; }
        public int AdminId { get; set; }
        public int LeaveId { get; set; }
        public int BranchId { get; set; }
        public int IsApprove { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Remarks { get; set; }
        public string AppAccessId { get; set; }
        /// <summary>
        /// A new instance carries "All" until a caller sets another value, so a request that leaves
        /// this field unset still sends "All".
        /// </summary>
        public string LeaveStatus { get; set; } = "All";
    }
    public class StaffLeaveSheetBO
    {
        public int BranchId { get; set; }
        public string Month { get; set; }
        public string dtasstring { get; set; }
    }
    /// <summary>
    /// Wraps a list of sheet rows with a code, a message and a separate RecordCount; nothing here
    /// keeps RecordCount equal to the list's length.
    /// </summary>
    public class ResponseStaffLeaveSheetBO
    {
        public List<StaffLeaveSheetBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
