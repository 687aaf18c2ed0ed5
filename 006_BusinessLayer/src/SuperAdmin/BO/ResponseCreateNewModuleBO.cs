/*
 * Describes menu modules. CreateNewModuleBO and WorkNewModule share the same seven scalar fields.
 * CreateNewModuleBO adds NewModulelist to carry several modules at once. ResponseNewModuleBO wraps
 * a list of CreateNewModuleBO with a code, message and count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class CreateNewModuleBO
    {
        public int MenuCategoryMasterId { get; set; }
        public int IsActive { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// Priority is stored as given, and no sorting or uniqueness is applied here.
        /// </summary>
        public int Priority { get; set; }
        public string MenuCategoryName { get; set; }
        public string Icon { get; set; }
        public string Action { get; set; }
        public List<WorkNewModule> NewModulelist { get; set; }
    }

    public class ResponseNewModuleBO
    {
        public List<CreateNewModuleBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// WorkNewModule has no list of its own, so nesting stops at one level.
    /// </summary>
    public class WorkNewModule
    {
        public int MenuCategoryMasterId { get; set; }
        public int IsActive { get; set; }
        public int BranchId { get; set; }
        public int Priority { get; set; }
        public string MenuCategoryName { get; set; }
        public string Icon { get; set; }
        public string Action { get; set; }
    }
}
