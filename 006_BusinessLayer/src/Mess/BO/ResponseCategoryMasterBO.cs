/*
 * Plain property bags for item categories: CategoryMasterBO holds one category plus an Action
 * string, and ResponseCategoryMasterBO wraps a list of them with a response code, message and
 * count.
 */
using System.Collections.Generic;
using System.Web;


namespace BusinessLayer.Mess.BO
{
    public class ResponseCategoryMasterBO
    {
        public List<CategoryMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class CategoryMasterBO
    {
        public string Action { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// IsActive and UploadDate are strings, so neither is checked here.
        /// </summary>
        public string IsActive { get; set; }
        public string UploadDate { get; set; }
    }
}
