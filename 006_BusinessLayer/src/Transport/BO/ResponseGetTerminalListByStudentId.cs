/*
 * One terminal row for a student: relation, route, shift and terminal ids and names, plus
 * scheduled time, arrival time and delay. It also carries the driver's id, name and two numbers,
 * the current terminal, distance, the student's own terminal name and bus status. Times, distance
 * and status are plain strings, so no format is enforced here.
 */
using Newtonsoft.Json;

namespace BusinessLayer.Transport.BO
{
    public class ResponseGetTerminalListByStudentId
    {
        public int Id { get; set; }
        public int TransportShiftRouteRelationId { get; set; }
        public int StudentId { get; set; }
        public int RouteId { get; set; }
        public int ShiftId { get; set; }
        public int TerminalMasterId { get; set; }
        public string ShiftName { get; set; }
        public string RouteName { get; set; }
        public string TerminalName { get; set; }
        public string RegularTime { get; set; }
        public string ArrivalTime { get; set; }
        public string DelayMinTime { get; set; }
        public int DriverId { get; set; }
        public string DriverName { get; set; }
        public string DriverNo { get; set; }
        public string DriverNo2 { get; set; }
        public string CurrentTerminal { get; set; }
        public string Distance { get; set; }
        public string StudentTerminalName { get; set; }
        public string BusStatus { get; set; }
       
    }
}
