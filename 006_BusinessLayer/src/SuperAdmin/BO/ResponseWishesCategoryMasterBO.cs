using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Response wrapper for wishes category rows.
    /// </summary>
    public class ResponseWishesCategoryMasterBO
    {
        public List<WishesCategoryMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
