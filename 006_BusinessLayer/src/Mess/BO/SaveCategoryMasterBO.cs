/*
 * Bulk category save request: one Action, creator, branch and status apply to every entry in
 * CategoryList, and each entry carries only a name.
 */
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class SaveCategoryMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string IsActive { get; set; }
        public List<CategoryList> CategoryList { get; set; }
    }

    /// <summary>
    /// Response wrapper returning SaveCategoryMasterBO objects with a code, message and count.
    /// </summary>
    public class ResponseSaveCategoryMasterBO
    {
        public List<SaveCategoryMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class CategoryList
    {
        public string CategoryName { get; set; }
    }
}
