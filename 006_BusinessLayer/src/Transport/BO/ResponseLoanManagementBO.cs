using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    /// <summary>
    /// Response envelope for loan requests, with code, message and count.
    /// </summary>
    public class ResponseLoanManagementBO
    {
        public List<LoanManagementBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
