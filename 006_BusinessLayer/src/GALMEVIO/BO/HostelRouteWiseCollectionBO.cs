/*
 * Data holders with no logic. HostelRouteWiseCollectionBO carries branch, month-range, route,
 * class, section, student, building and block fields plus a dtasstring value.
 * ResponseHostelRouteWiseCollectionBO wraps a list of them with code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class HostelRouteWiseCollectionBO
    {
        public int BranchId { get; set; }
        /// <summary>
        /// The month range is given as int ids, while Month below is a separate string field; no
        /// conversion between the two happens here.
        /// </summary>
        public int FromMonthId { get; set; }
        public int ToMonthId { get; set; }
        public int RouteId { get; set; }
        public string dtasstring { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string Month { get; set; }
        public int StudentId { get; set; }
        public int BuildingId { get; set; }
        public int BlockId { get; set; }
        public string BuildingName { get; set; }
        public string BlockName { get; set; }
    }

    public class ResponseHostelRouteWiseCollectionBO
    {
        public List<HostelRouteWiseCollectionBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
