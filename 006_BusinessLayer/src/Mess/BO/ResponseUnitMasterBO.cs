using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    /// <summary>
    /// Wraps UnitMasterBO rows for unit listing.
    /// </summary>
    public class ResponseUnitMasterBO
    {
        public List<UnitMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
