using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Reply envelope for queries.
    /// </summary>
    public class ResponseQueryMasterBO
    {
        public List<QueryMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// A query message tied to an app access id.
    /// </summary>
    public class QueryList 
    {
        public int QueryId { get; set; }

        public int AppAccessId { get; set; }

        public string Message { get; set; }
    }
}
