/*
 * Groups staff lookups for transport. The request carries branch, transport, category, staff id
 * and designation filters. The same type carries back a list of staff rows and a list of their
 * transport assignments. The response wrapper holds a list of these objects with a code, message
 * and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class StaffBO
    {
        public List<StaffList> staffList { get; set; }
        public List<StaffTransportDetails> StaffTransportDetails { get; set; }
        public int BranchId { get; set; }
        public int TransportId { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// StaffId is a string here, while StaffList rows use an int StaffMasterId.
        /// </summary>
        public string StaffId { get; set; }
        public string DesignationName { get; set; }
    }
    public class ResponseStaffBO
    {
        public List<StaffBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StaffList
    {
        public int StaffMasterId { get; set; }
        public string StaffCode { get; set; }
        public string StaffName { get; set; }
        public string ImagePath { get; set; }
        public string JoiningDate { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Designation { get; set; }
    }

    public class StaffTransportDetails
    {
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        /// <summary>
        /// Apart from TransportId, every id in this row is held as a string, including the route,
        /// shift, round and relation ids.
        /// </summary>
        public string RouteId { get; set; }
        public string RouteName { get; set; }
        public string ShiftMasterId { get; set; }
        public string ShiftName { get; set; }
        public string RoundNo { get; set; }
        public string TransportRouteShiftRelationId { get; set; }
        public string TtransportShiftRouteStaffId { get; set; }
    }
}
