/*
 * Describes one group with its name, image, branch, school and audit fields, and
 * ResponseGroupMasterBO returns a list of them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class GroupMasterBO
    {
        public int BranchId { get; set; }

        public int SchoolId { get; set; }

        public int CreatedBy { get; set; }

        public int IsActive { get; set; }

        public string Action { get; set; }

        public int GroupId { get; set; }

        public string GroupName { get; set; }

        public string GroupImage { get; set; }

        /// <summary>
        /// TotalCategory and TotalMember are strings, so any numeric use of them needs a parse
        /// first.
        /// </summary>
        public string TotalCategory { get; set; }

        public string TotalMember { get; set; }

        public string CreatedOn { get; set; }
    }
    public class ResponseGroupMasterBO
    {
        public List<GroupMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is set separately from responseObject, and nothing here keeps it equal to
        /// the list's Count.
        /// </summary>
        public int RecordCount { get; set; }
    }
}
