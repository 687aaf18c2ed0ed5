/*
 * Defines a custom card with its name, image, design count and audit fields, and
 * ResponseGreetingsCustomCardBO returns a list of them with a code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseGreetingsCustomCardBO
    {
        public List<GreetingsCustomCardBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class GreetingsCustomCardBO
    {
        public string Action { get; set; }
        public int CustomCardId { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// DesignCount is an int set by the producer; the class does not derive it from any list.
        /// </summary>
        public int DesignCount { get; set; }
        public int IsActive { get; set; }
        public string CustomCardName { get; set; }
        public string CustomCardImage { get; set; }
        /// <summary>
        /// The audit fields here are strings, unlike the int CreatedBy in several sibling types.
        /// </summary>
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
        public string IpAddress { get; set; }
    }
}
