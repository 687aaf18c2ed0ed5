using System;
using System.Collections.Generic;
using System.Web;


namespace BusinessLayer.Mess.BO
{
    /// <summary>
    /// Batch save of kitchen stock for one OnDate, which is passed as a string; the list carries
    /// the individual stock rows.
    /// </summary>
    public class KitchenMasterBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public string OnDate { get; set; }

        public List<KitchenStockList> KitchenStockList { get; set; }
    }
    /// <summary>
    /// Envelope for save results.
    /// </summary>
    public class ResponseKitchenMasterBO
    {
        public List<KitchenMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Separate envelope for reads, because fetched rows use a different shape from the save
    /// request.
    /// </summary>
    public class ResponseKitchenMasterGetBO
    {
        public List<KitchenMasterGetBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
