/*
 * Holds a list of location points, each tied to a transport shift route relation and carrying
 * coordinates, upload time and distance as text. The list sits inside a request with an action and
 * creator, and a response wrapper lists such requests.
 */
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class TransportLiveLocationBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public List<TransportLiveLocationList> transportLiveLocationList { get; set; }
    }
    public class ResponseTransportLiveLocationBO
    {
        public List<TransportLiveLocationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class TransportLiveLocationList
    {
        public int Id { get; set; }
        public int TransportShiftRouteRelationId { get; set; }
        public string Latitude { get; set; }
        public string LongLatitude { get; set; }
        /// <summary>
        /// Upload time and distance are strings; this type does not parse them.
        /// </summary>
        public string UploadDateTime { get; set; }
        public string Distance { get; set; }
    }
}
