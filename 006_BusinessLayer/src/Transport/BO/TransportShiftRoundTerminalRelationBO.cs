/*
 * Links terminals to a transport shift route round with a pickup time. The request holds every
 * field, ids included, as a string. The response returns rows of relation id, round relation id,
 * terminal name and pickup time.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class TransportShiftRoundTerminalRelationBO
    {
        public string TerminalRelationId { get; set; }
        public string TransportShiftRouteRoundRelationId { get; set; }
        public string TerminalId { get; set; }
        public string BranchId { get; set; }
        public string PickUpTime { get; set; }
        public string IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreateOn { get; set; }
        public string IpAddress { get; set; }
        public string Action { get; set; }
        /// <summary>
        /// DateTime is a string property; inside this class its name hides the System type of the
        /// same name.
        /// </summary>
        public string DateTime { get; set; }

    }
    public class TransportShiftRoundTerminalResponse
    {
        public string TerminalRelationId { get; set; }
        public string TransportShiftRouteRoundRelationId { get; set; }
        public string TerminalName { get; set; }
        public string PickUpTime { get; set; }
    }

    public class ResponseTransportShiftRoundTerminalBO
    {
        /// <summary>
        /// Unlike the other response types, responseObject lists row objects rather than request
        /// objects.
        /// </summary>
        public List<TransportShiftRoundTerminalResponse> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
