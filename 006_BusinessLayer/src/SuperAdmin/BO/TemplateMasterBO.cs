/*
 * Template master request: an Action and a list of TemplateMasterList rows. Each row has template,
 * school and branch ids, their names, and IsActive as a string.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class TemplateMasterBO
    {
        public string Action { get; set; }
        public List<TemplateMasterList> templateMasterList { get; set; }
    }
    public class TemplateMasterList
    {
        public int TemplateMasterId { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string TemplateName { get; set; }
        public string SchoolName { get; set; }
        public string BranchName { get; set; }
        public string IsActive { get; set; }
    }
}
