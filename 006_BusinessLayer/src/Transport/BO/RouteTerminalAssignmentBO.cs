/*
 * Describes which terminals are assigned to a route and which are not. The request carries a route
 * id, branch, action, status and a terminal id as text. The same type returns two lists,
 * unassigned terminals and assigned ones, inside a response wrapper with a code, message and
 * count.
 */
using System;
using System.Collections.Generic;
namespace BusinessLayer.Transport.BO {
    public class RouteTerminalAssignmentBO
    {
        public List<RouteUnAssignTerminalList> routeUnAssignTerminalList { get; set; }
        public List<RouteAssignTerminalList> routeAssignTerminalList { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int RouteMasterId { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// TerminalMasterId is a string here but an int on both row types below.
        /// </summary>
        public string TerminalMasterId { get; set; }
        public string IsActive { get; set; }
    }
    public class ResponseRouteTerminalAssignmentBO
    {
        public List<RouteTerminalAssignmentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class RouteUnAssignTerminalList {
        public int TerminalMasterId { get; set; }
        public string TerminalName { get; set; }
        public double FeeAmount { get; set; }
        public string IsActive { get; set; }
    }
    public class RouteAssignTerminalList
    {
        /// <summary>
        /// Only assigned rows carry their own Id besides TerminalMasterId; unassigned rows have
        /// just the terminal id.
        /// </summary>
        public int Id { get; set; }
        public int TerminalMasterId { get; set; }
        public string TerminalName { get; set; }
        public double FeeAmount { get; set; }
        public string IsActive { get; set; }
    }
}
