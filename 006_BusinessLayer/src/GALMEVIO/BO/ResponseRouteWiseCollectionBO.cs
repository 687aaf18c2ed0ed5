/*
 * Wraps a list of route-wise collection rows with a string response code and message and an int
 * RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponseRouteWiseCollectionBO
    {
        public List<RouteWiseCollectionBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
