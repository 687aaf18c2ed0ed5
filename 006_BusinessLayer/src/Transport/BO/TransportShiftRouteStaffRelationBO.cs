/*
 * Models the link between transport shift routes and their driver and conductor staff. The main
 * class mixes scalar fields, text payloads in JsonData and JsonData2, and three nested lists for
 * assignments, routes and terminals. ResponseTransportShiftRouteStaffRelationBO wraps a list of
 * the main class with a code, a message and a count. The three list classes each describe one row
 * kind.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.Transport.BO
{
    public class TransportShiftRouteStaffRelationBO
    {
        public int MonthId { get; set; }
        /// <summary>
        /// JsonData and JsonData2 are plain strings, so no JSON is parsed or validated in this
        /// class.
        /// </summary>
        public string JsonData2 { get; set; }
        public string MultiBranchId { get; set; }
        public string Routes { get; set; }
        public string Terminals { get; set; }
        public string Class { get; set; }
        public string JsonData { get; set; }
        public int Id { get; set; }
        public int TransportShiftRouteRelationId { get; set; }
        public int DriverId { get; set; }
        public int ConductorId { get; set; }
        public int BranchId { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int StaffMasterId { get; set; }
        public int RouteId { get; set; }
        /// <summary>
        /// Coordinates are text in Latitude and LongLatitude, here and in TerminalList, so no
        /// numeric range check happens.
        /// </summary>
        public string Latitude { get; set; }
        public string LongLatitude { get; set; }
        public int TerminalId { get; set; }

        /// <summary>
        /// The nested lists start out null until assigned, so code reading them must check for
        /// null.
        /// </summary>
        public List<TransportShiftRouteStaffRelationList> transportShiftRouteStaffRelationList { get; set; }
        public List<TransportShiftRouteList> transportShiftRouteList { get; set; }
        public List<TerminalList> terminalList { get; set; }
    }
   
    public class ResponseTransportShiftRouteStaffRelationBO
    {
        public List<TransportShiftRouteStaffRelationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One staff assignment row, showing driver and conductor names and phone numbers against
    /// transport, shift, route and round. IsActive here is a string, while it is an int on the
    /// parent class.
    /// </summary>
    public class TransportShiftRouteStaffRelationList
    {
        public int Id { get; set; }
        public int DriverId { get; set; }
        public int ConductorId { get; set; }
        public string DriverName { get; set; }
        public string DriverMobileNo { get; set; }
        public string ConductorName { get; set; }
        public string ConductorMobileNo { get; set; }
        public string TransportName { get; set; }
        public string ShiftName { get; set; }
        public string RouteName { get; set; }
        public int RoundNo { get; set; }
        public string IsActive { get; set; }


    }
    /// <summary>
    /// One route-shift row. DriverId and ConductorId are strings here but ints on the parent class,
    /// so copying between them needs a conversion.
    /// </summary>
    public class TransportShiftRouteList
    {
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        public int RouteId { get; set; }
        public string RouteName { get; set; }
        public int ShiftMasterId { get; set; }
        public string ShiftName { get; set; }
        public int RoundNo { get; set; }
        public int TransportRouteShiftRelationId { get; set; }
        public int TtransportShiftRouteStaffId { get; set; }
        public string TransportStatus { get; set; }
        public string DriverId { get; set; }
        public string ConductorId { get; set; }

    }
    /// <summary>
    /// One terminal with its name and its text coordinates.
    /// </summary>
    public class TerminalList
    {
        public int TerminalId { get; set; }
        public string TerminalName { get; set; }
        public string Latitude { get; set; }
        public string LongLatitude { get; set; }
    }

}
