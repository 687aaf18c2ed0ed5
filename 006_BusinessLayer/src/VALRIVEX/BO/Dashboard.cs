/*
 * Data shapes for a dashboard screen. One Dashboard object holds the header filters (session,
 * class, school, branch), counts and exam lists, and also a single menu or category row. MenuList
 * and CategoryList nest further Dashboard objects, so one response can carry the whole menu tree.
 * ResponseDashBoardCountRecord2 wraps a list of these with a code, a message and a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Extends Common, so it also carries every member Common declares.
    /// </summary>
    public class Dashboard : Common
    {
        public string Session { get; set; }
        public int ClassId { get; set; }
        public List<FeeChart> FeeChart { get; set; }
        public List<SalaryChart> SalaryChart { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int ExamCount { get; set; }
        public int StudentCount { get; set; }
        public List<Exam> ExamApprovalList { get; set; }
        public List<Exam> ExamExpiredList { get; set; }
        public int TotalCount { get; set; }
        public int TotalAttempted { get; set; }
        public int Skipped { get; set; }
        public string ModuleStatus { get; set; }
        public string ExamName { get; set; }
        public string ModuleTitle { get; set; }
        public int StudentId { get; set; }
        public int StaffId { get; set; }
        public int ExamId { get; set; }

        public int appaccessid { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string CategoryIcon { get; set; }
        public string MenuName { get; set; }
        public string MenuURL { get; set; }
        public string MenuAppURL { get; set; }
        public string MenuIcon { get; set; }
        public string ExamStartDate { get; set; }
        public string ExamStartTime { get; set; }
        public string SubjectName { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Both lists use Dashboard as their own element type, so an item inside them reuses only
        /// the menu fields. Auto-properties start as null, so callers must create a list before
        /// adding to it.
        /// </summary>
        public List<Dashboard> MenuList { get; set; }
        public List<Dashboard> CategoryList { get; set; }
        public List<NewsMsgList> NewsMsgList { get; set; }
        public string isActive { get; set; }
        public string Id { get; set; }
        public string Message { get; set; }

    }
    /// <summary>
    /// Has the same four members as ResponseDashboard; the two are separate types and cannot be
    /// assigned to each other.
    /// </summary>
    public class ResponseDashBoardCountRecord2
    {
        public List<Dashboard> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
