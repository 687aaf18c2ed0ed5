/*
 * Defines one compulsory column (name, type, active flag, audit fields) and a response that wraps
 * a list of them with a code, message and count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class CompulsoryFieldBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public string CompulsoryColumnName { get; set; }
        public string ColumnType { get; set; }
        /// <summary>
        /// IsActive is an int, and any value can be stored.
        /// </summary>
        public int IsActive { get; set; }
        public string IpAddress { get; set; }
        public string CreatedOn { get; set; }
    }

    public class ResponseCompulsoryFieldBO
    {
        public List<CompulsoryFieldBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
