using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Response wrapper for wishes member rows.
    /// </summary>
    public class ResponseWishesMembersBO
    {
        public List<WishesMembersBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
