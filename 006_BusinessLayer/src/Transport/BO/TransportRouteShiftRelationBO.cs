/*
 * Links a transport to routes and a shift. The request carries transport, shift, branch, an id and
 * a route id list as text. The same type returns relation rows with round numbers and names,
 * available routes with fees, and id and label pairs. A response wrapper lists these objects.
 */
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class TransportRouteShiftRelationBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string IsActive { get; set; }
        public int ShiftId { get; set; }
        public int TransportId { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// RouteIdList is a single string, not a collection; its format is not defined in this
        /// type.
        /// </summary>
        public string RouteIdList { get; set; }
        public List<TransportRouteShiftRelationList> transportRouteShiftRelationList { get; set; }
        public List<RouteList> routeList { get; set; }
        public List<TransportShiftRouteRoundNoList> transportShiftRouteRoundNoList { get; set; }
    }

    public class ResponseTransportRouteShiftRelationBO
    {
        public List<TransportRouteShiftRelationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class TransportRouteShiftRelationList
    {
        public int Id { get; set; }
        public int TransportId { get; set; }
        public int RouteId { get; set; }
        public int ShiftId { get; set; }
        /// <summary>
        /// RoundNo is an int here, while StaffTransportDetails holds round numbers as strings.
        /// </summary>
        public int RoundNo { get; set; }
        public string TransportName { get; set; }
        public string RouteName { get; set; }
        public string ShiftName { get; set; }
        public string IsActive { get; set; }
    }

    public class RouteList
    {
        public int RouteMasterId { get; set; }
        public string RouteName { get; set; }
        public double FeeAmount { get; set; }
    }

    public class TransportShiftRouteRoundNoList
    {
        public int Id { get; set; }
        public string TSRWithRoundNo { get; set; }
    }
}
