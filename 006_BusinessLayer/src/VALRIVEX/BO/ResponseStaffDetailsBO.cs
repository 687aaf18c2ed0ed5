using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Result wrapper for staff detail lists. RecordCount is separate from the list length.
    /// </summary>
    public class ResponseStaffDetailsBO
    {
        public List<StaffDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
