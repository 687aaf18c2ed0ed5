/*
 * Describes a custom card design for a school branch: ids, name, image paths, language and form
 * index, plus active and audit fields. The response class wraps a list of these with a code,
 * message and count. All members are unchecked auto-properties.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class CustomCardImageBO
    {
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int DesignId { get; set; }
        public int CustomCardId { get; set; }
        public string CustomCardName { get; set; }
        public string CustomCardImage { get; set; }
        public string BackgroundDesignImage { get; set; }
        /// <summary>
        /// DesignImage and DesignImages are both plain strings, and nothing here ties one to the
        /// other.
        /// </summary>
        public string DesignImage { get; set; }
        public string DesignImages { get; set; }
        public string CardDesignLanguge { get; set; }
        /// <summary>
        /// FormIndex is a string, so no numeric range is enforced.
        /// </summary>
        public string FormIndex { get; set; }
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }

    public class ResponseCustomCardImageBO
    {
        public List<CustomCardImageBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
