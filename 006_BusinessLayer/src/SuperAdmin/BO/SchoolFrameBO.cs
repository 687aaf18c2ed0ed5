/*
 * Describes one frame image within a group and category for a branch and school, with a MaxView
 * value and audit fields, and ResponseSchoolFrameBO returns lists of them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SchoolFrameBO
    {
        public int BranchId { get; set; }

        public int SchoolId { get; set; }

        public int CreatedBy { get; set; }

        public int IsActive { get; set; }

        public string Action { get; set; }

        public int GroupId { get; set; }

        public string GroupName { get; set; }

        public int CategoryId { get; set; }

        public string CategoryName { get; set; }

        public int FrameId { get; set; }

        public string FrameImage { get; set; }

        public string CreatedOn { get; set; }

        /// <summary>
        /// MaxView is an int defaulting to 0 when unset; this class applies no range check.
        /// </summary>
        public int MaxView { get; set; }
    }
    public class ResponseSchoolFrameBO
    {
        public List<SchoolFrameBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
