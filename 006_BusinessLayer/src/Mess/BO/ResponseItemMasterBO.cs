using System.Collections.Generic;
using System.Web;


namespace BusinessLayer.Mess.BO
{
    /// <summary>
    /// Response envelope for item lists; RecordCount is filled separately from responseObject.
    /// </summary>
    public class ResponseItemMasterBO
    {
        public List<ItemMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
