/*
 * Describes a query thread between two app access ids for a student, class and section, with a
 * reply, a date range and a list of QueryList messages; ResponseQueryMasterBO returns lists of
 * QueryMasterBO.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseQueryMasterBO
    {
        public List<QueryMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Each QueryList item carries a single AppAccessId and a Message, while the parent holds both
    /// AppAccessIdFrom and AppAccessIdTo.
    /// </summary>
    public class QueryList 
    {
        public int QueryId { get; set; }

        public int AppAccessId { get; set; }

        public string Message { get; set; }
    }
    public class QueryMasterBO
    {
        public string Action { get; set; }
        public int QueryId { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int AppAccessIdFrom { get; set; }
        public int AppAccessIdTo { get; set; }
        /// <summary>
        /// StudentId, ClassId and SectionId are ints kept beside the display strings StudentName,
        /// Class and Section, and nothing here checks that they match.
        /// </summary>
        public int StudentId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int IsActive { get; set; }
        public string StudentName { get; set; }
        public string BranchName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string Query { get; set; }
        public string Reply { get; set; }
        public string Module { get; set; }
        public string AppType { get; set; }
        public string FileType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Time { get; set; }
        public string SentMessageTime { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// The property has the same name as its element type QueryList, which C# allows; it stays
        /// null unless set.
        /// </summary>
        public List<QueryList> QueryList { get; set; }
    }
}
