/*
 * Each object is one route summary row. It holds filters (branch, route, category, shift and date)
 * and counts of total students and of morning and evening present and absent. The response lists
 * such rows with a code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class TransportAttendanceBO
    {
        public string Action { get; set; }
        public int SNo { get; set; }
        public int RouteId { get; set; }
        public int CategoryId { get; set; }
        public int BranchId { get; set; }
        public int ShiftId { get; set; }
        public string RouteNo { get; set; }
        /// <summary>
        /// These counts are independent ints; nothing here checks that present plus absent equals
        /// TotalStudents.
        /// </summary>
        public int TotalStudents { get; set; }
        public int MorningPresent { get; set; }
        public int MorningAbsent { get; set; }
        public int EveningPresent { get; set; }
        public int EveningAbsent { get; set; }
        public string Todaydate { get; set; }
    }

    public class ResponseTransportAttendanceBO
    {
        public List<TransportAttendanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

}
