/*
 * Describes a compulsory column assigned to a branch. AssignCompulsoryFieldBO repeats the
 * CompulsoryFieldBO fields and adds assignment id, branch, school and display names. The response
 * class wraps a list of these with a code, message and count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class AssignCompulsoryFieldBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public string CompulsoryColumnName { get; set; }
        public string ColumnType { get; set; }
        public int IsActive { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// CreatedOn is a string, so nothing here parses it or checks its format.
        /// </summary>
        public string CreatedOn { get; set; }
        public int AssignId { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string BranchName { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// Ids is one string, not a list. Any splitting into separate ids happens outside this
        /// class.
        /// </summary>
        public string Ids { get; set; }
        public string CreatedBy { get; set; }
    }

    public class ResponseAssignCompulsoryFieldBO
    {
        public List<AssignCompulsoryFieldBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
