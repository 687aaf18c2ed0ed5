/*
 * Wraps a list of section rows under one Action, and ResponseSectionMasterBO returns lists of
 * these holders.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SectionMasterBO
    {
        public string Action { get; set; }

        public List<SectionMasterList> sectionMasterList { get; set; }
    }

    public class ResponseSectionMasterBO
    {
        public List<SectionMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Each row carries both ids and display names for school and branch, with IsActive as a
    /// string; nothing here checks that names match ids.
    /// </summary>
    public class SectionMasterList
    {
        public int SectionMasterId { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string SectionName { get; set; }
        public string SectionCode { get; set; }
        public string SchoolName { get; set; }
        public string BranchName { get; set; }
        public string IsActive { get; set; }
    }
}
