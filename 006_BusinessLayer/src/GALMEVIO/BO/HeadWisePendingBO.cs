/*
 * HeadWisePendingBO carries the filters for a head-wise pending query, and
 * ResponseHeadWisePendingBO returns a list of them with a code, a message and a count. Neither
 * class contains logic.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class HeadWisePendingBO
    {
        public string FeeStructureselectedValues { get; set; }
        /// <summary>
        /// Branch, till-month, class and section each appear twice: once as a string and once as an
        /// int. Nothing here keeps the two forms consistent, so code that reads one form cannot
        /// assume the other matches.
        /// </summary>
        public string BranchIdString { get; set; }
        public string TillMonthString { get; set; }
        public string ClassIdString { get; set; }
        public string SectionIdString { get; set; }
        public int BranchId { get; set; }
        public int TillMonth { get; set; }
        public string dtasstring { get; set; }
        public string dtasstring1 { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StatusId { get; set; }
        public int QuarterId { get; set; }
    }

    public class ResponseHeadWisePendingBO
    {
        public List<HeadWisePendingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }
}
