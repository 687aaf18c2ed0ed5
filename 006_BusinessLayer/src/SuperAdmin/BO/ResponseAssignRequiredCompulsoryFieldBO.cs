/*
 * Extends the compulsory-field assignment shape with a required flag.
 * AssignRequiredCompulsoryFieldBO carries one column's assignment details plus a CompulsoryList of
 * item-number, id and required-flag rows, which allows several columns to be set in one record.
 * The response class wraps a list of these records.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class AssignRequiredCompulsoryFieldBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public string CompulsoryColumnName { get; set; }
        public string ColumnType { get; set; }
        /// <summary>
        /// IsRequired is a string, both here and on CompulsoryList items, and no fixed set of
        /// values is enforced.
        /// </summary>
        public string IsRequired { get; set; }
        public int IsActive { get; set; }
        public string IpAddress { get; set; }
        public string CreatedOn { get; set; }
        public int AssignId { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string BranchName { get; set; }
        public string CompanyName { get; set; }
        public string Ids { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// This list starts out null and is never initialised here.
        /// </summary>
        public List<CompulsoryList> CompulsoryList { get; set; }
    }

    public class CompulsoryList
    {
        /// <summary>
        /// itemNo is stored separately from Id, and nothing here keeps it unique or in order.
        /// </summary>
        public int itemNo { get; set; }
        public int Id { get; set; }
        public string IsRequired { get; set; }
    }

    public class ResponseAssignRequiredCompulsoryFieldBO
    {
        public List<AssignRequiredCompulsoryFieldBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
