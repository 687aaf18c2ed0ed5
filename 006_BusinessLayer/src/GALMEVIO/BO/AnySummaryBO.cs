/*
 * Data holders with no logic. AnySummaryBO carries an Action, branch, bus, class and transport ids
 * plus a dtasstring value. ResponseAnySummaryBO wraps a list of them with code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class AnySummaryBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int BusId { get; set; }
        public string BusNo { get; set; }
        public int CurrentClassId { get; set; }
        public int TransportId { get; set; }
        public string dtasstring { get; set; }
    }

    public class ResponseAnySummaryBO
    {
        public List<AnySummaryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Bus id and number pair; neither of the other two classes in this namespace block holds a
    /// BusList.
    /// </summary>
    public class BusList
    {
        public int BusId { get; set; }
        public string BusNo { get; set; }
    }
}
