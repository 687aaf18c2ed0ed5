/*
 * Records which file categories are assigned to a branch. FileCategoryBranchAssignmentBO holds the
 * Action, creator, id, code and branch, plus one list of assigned categories and one list of
 * unassigned categories. The response class wraps a list of these.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class FileCategoryBranchAssignmentBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Id is a string here but an int in both list item classes.
        /// </summary>
        public string Id { get; set; }
        public string FileCategoryCode { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// IsActive is a string in all three classes.
        /// </summary>
        public string IsActive { get; set; }
        public List<BranchAssignFilecategory> branchAssignFilecategory { get; set; }
        public List<BranchUnAssignFilecategory> branchUnAssignFilecategory { get; set; }
    }

    public class ResponseFileCategoryBranchAssignmentBO
    {
        public List<FileCategoryBranchAssignmentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class BranchAssignFilecategory
    {
        public int Id { get; set; }
        public string CategoryName { get; set; }
        public string IsActive { get; set; }
        public string FileCategoryCode { get; set; }
        public int BranchId { get; set; }
    }

    /// <summary>
    /// Unlike BranchAssignFilecategory, this class has no BranchId, so each row does not record a
    /// branch.
    /// </summary>
    public class BranchUnAssignFilecategory
    {
        public int Id { get; set; }
        public string CategoryName { get; set; }
        public string IsActive { get; set; }
        public string FileCategoryCode { get; set; }
    }
}
