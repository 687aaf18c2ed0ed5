/*
 * Holds one route category record and a response wrapper that returns a list of them with a
 * response code, message and record count; the two types share no base class.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class RouteCategoryBO
    {
        public string Action { get; set; }
        public int RouteCategoryId { get; set; }
        public string RouteCategoryName { get; set; }
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// CreatedOn is a plain string, so its date format comes from whatever fills it; nothing
        /// here parses it.
        /// </summary>
        public string CreatedOn { get; set; }
        public int SchoolId { get; set; }
    }
    public class ResponseRouteCategoryBO
    {
        public List<RouteCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
