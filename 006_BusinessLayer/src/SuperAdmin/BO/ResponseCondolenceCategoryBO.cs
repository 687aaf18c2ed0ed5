using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Wrapper for condolence categories; the item type is declared elsewhere in the namespace.
    /// </summary>
    public class ResponseCondolenceCategoryBO
    {
        public List<CondolenceCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

}
