using System;
using System.Collections.Generic;

namespace BusinessLayer.Todo.BO
{
    public class TodoBO
    {
        /// <summary>
        /// Every list property starts as null, so code that reads one must set it or check for null
        /// first.
        /// </summary>
        public List<TodoWork> Todoworklist { get; set; }
        public string TodoworklistString2 { get; set; }
        public string TodoworklistString { get; set; }
        public string Project { get; set; }
        public int TimeDayType { get; set; }
        public int TimeHours { get; set; }
        public int TimeMin { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public int Status { get; set; }
        public int isActive { get; set; }
        public int BranchId { get; set; }
        public int WorkId { get; set; }
        public int StaffId { get; set; }
        public string Action { get; set; }
        public string Work { get; set; }
        public string IpAddress { get; set; }
        public int WorkStatusId { get; set; }
        public string CreatedBy { get; set; }
        public string Date { get; set; }
        public List<StaffAssignedTodoList> StaffAssignedTodoList { get; set; }
        public List<AssignTodoList> AssignTodoList { get; set; }
        /// <summary>
        /// AssignedWorkEntryList and AssignedWorkEntry have the same element type; nothing here
        /// ties them together or keeps them in step.
        /// </summary>
        public List<AssignworkEntry> AssignedWorkEntryList { get; set; }
        public List<AssignworkEntry> AssignedWorkEntry { get; set; }
        public List<ToDoReportDetail> ToDoReportDetail { get; set; }
        public List<ToDoReportSingleStaff> ToDoReportSingleStaff { get; set; }
        public List<SchoolMasterList> SchoolMasterList { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Remark { get; set; }
        public string UpdatedBy { get; set; }


    }
    /// <summary>
    /// A response envelope. responseCode is a string, and nothing here checks that RecordCount
    /// matches the number of items in responseObject.
    /// </summary>
    public class ResponseTodoBO
    {
        public List<TodoBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One row of work with its branch, creator and active flag. CreatedOn is a string, so it
    /// carries no date type.
    /// </summary>
    public class TodoWork
    {
        public int WorkId { get; set; }
        public string IpAddress { get; set; }
        public int BranchId { get; set; }
        public string Work { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int IsActive { get; set; }
    }
    public class StaffAssignedTodoList
    {
        public int BranchId { get; set; }
        public string StaffName { get; set; }
        public string AssignedBy { get; set; }
        public int StaffId { get; set; }
        public string Work { get; set; }
        public int WorkId { get; set; }
        public int AssignWorkId { get; set; }
        public int AssignStatus { get; set; }
        public string CreatedOn { get; set; }
    }
    /// <summary>
    /// Holds the same fields as AssignworkEntry plus AssignWorkId, AssignStatus and CreatedBy; it
    /// has WorkStatusId in place of AssignworkEntry's Status.
    /// </summary>
    public class AssignTodoList
    {
        public int AssignWorkId { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string Work { get; set; }
        public string Date { get; set; }
        public string WorkRemarks { get; set; }
        public string CreatedOn { get; set; }
        public string MasterRemarks { get; set; }
        public int WorkId { get; set; }
        public string Remarks { get; set; }
        public int AssignStatus { get; set; }
        public int CreatedBy { get; set; }
        public int WorkStatusId { get; set; }
    }
    public class AssignworkEntry
    {
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string Work { get; set; }
        public string Date { get; set; }
        public string WorkRemarks { get; set; }
        public string CreatedOn { get; set; }
        public string MasterRemarks { get; set; }
        public int WorkId { get; set; }
        public string Remarks { get; set; }
        public int Status { get; set; }
        public int WorkStatusId { get; set; }
    }
    /// <summary>
    /// StaffID is a string here, while the other classes in this namespace keep StaffId as an int.
    /// </summary>
    public class ToDoReportDetail
    {
        public string StaffName { get; set; }
        public string Date { get; set; }
        public int TotalWorkAssigned { get; set; }
        public int Pending { get; set; }
        public int Done { get; set; }
        public int NotDone { get; set; }
        public string StaffID { get; set; }
        public int WorkStatusId { get; set; }
        public string MasterRemarks { get; set; }
        public string DesignationName { get; set; }
    }
    /// <summary>
    /// Mixes per-work fields with branch details, so each row repeats the branch values for its
    /// work item.
    /// </summary>
    public class ToDoReportSingleStaff
    {
        public string StaffName { get; set; }
        public int StaffId { get; set; }
        public int WorkId { get; set; }
        public string Date { get; set; }
        public int WorkStatusId { get; set; }
        public string Work { get; set; }
        public int Status { get; set; }
        public string MasterRemarks { get; set; }
        public string Remarks { get; set; }
        public string DesignationName { get; set; }
        public string BranchName { get; set; }
        public string DisplayBranchName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string SocityName { get; set; }
        public string EmailId { get; set; }
        public string WebsiteUrl { get; set; }
        public string BranchLogo { get; set; }
        public int BranchId { get; set; }
        public int BranchCode { get; set; }
        /// <summary>
        /// These contact and code fields are int. An int holds at most 2,147,483,647, so any larger
        /// digit string cannot be stored, and leading zeros are dropped. SchoolMasterList keeps the
        /// same fields as strings.
        /// </summary>
        public int MobileNo1 { get; set; }
        public int MobileNo2 { get; set; }
        public int LandlineNo { get; set; }
        public int Pincode { get; set; }
        public int AffilatedBy { get; set; }
        public int AffiliationNo { get; set; }
        public int SchoolCode { get; set; }
    }
    /// <summary>
    /// Branch details with every value, including ids and numbers, held as a string, so text read
    /// from a source is carried unchanged.
    /// </summary>
    public class SchoolMasterList
    {
        /// <summary>
        /// A string here but an int in the other classes, so matching a branch across types needs a
        /// conversion.
        /// </summary>
        public string BranchId { get; set; }
        public string DisplayBranchName { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string LandlineNo { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        public string AffiliationNo { get; set; }
        public string SchoolCode { get; set; }
        public string EmailId { get; set; }
        public string WebsiteUrl { get; set; }
        public string BranchLogo { get; set; }
        public string Palace { get; set; }
        public string Releasingdate { get; set; }
        public string TeacherSignaturePath { get; set; }
    }
}
