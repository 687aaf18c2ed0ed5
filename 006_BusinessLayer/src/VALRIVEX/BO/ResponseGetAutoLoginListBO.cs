using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Result wrapper for auto login lists. RecordCount is set separately from the list length.
    /// </summary>
    public class ResponseGetAutoLoginListBO
    {
        public List<AutoLoginBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
